// Stand-in for Visual Studio, the extension's host: it opens the file given, loads the package as
// Visual Studio does, and runs the serzer command as its menu item would; then it prints where
// the caret is.
namespace VisualStudioHost
{
    using System;
    using System.ComponentModel.Design;
    using Microsoft.VisualStudio.Shell;
    using Serzer2026;

    public static class Program
    {
        public static readonly CommandID SerzerCommand = new CommandID(new Guid("7c3a9e2f-1b4d-4a8e-9f6c-3d5e7a1b9c0f"), 256);

        [STAThread]
        private static void Main(string[] args)
        {
            ThreadHelper.SetUIThread();
            OpenDocument document = args.Length > 0 ? new OpenDocument(args[0]) : null;
            RunSerzer(OpenDocument.Dte(document));

            if (document == null || document.CaretLine == 0)
            {
                Console.WriteLine("The caret did not move.");
                return;
            }
            string line = document.Text.Split('\n')[document.CaretLine - 1].TrimEnd('\r');
            Console.WriteLine($"Caret at line {document.CaretLine}, column {document.CaretColumn}: {line}");
        }

        /// <summary>
        /// On the UI thread: registers <paramref name="dte"/> as Visual Studio's DTE, loads the
        /// package and invokes the serzer command through its command service.
        /// </summary>
        public static void RunSerzer(object dte)
        {
            Package.AddGlobalService(typeof(EnvDTE.DTE), dte);
            var package = new Serzer2026Package();
            ThreadHelper.JoinableTaskFactory.Run(package.LoadAsync);
            CommandsOf(package).GlobalInvoke(SerzerCommand);
        }

        public static IMenuCommandService CommandsOf(AsyncPackage package)
            => (IMenuCommandService)ThreadHelper.JoinableTaskFactory.Run(() => package.GetServiceAsync(typeof(IMenuCommandService)));
    }
}
