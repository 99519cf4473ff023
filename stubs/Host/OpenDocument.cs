// Stand-in for Visual Studio's DTE and the document open in its editor: the active document is a
// file read from disk, its code model is made from that file (CodeModel.cs), and its caret moves
// where the extension puts it.
namespace VisualStudioHost
{
    using System;
    using System.IO;
    using EnvDTE;
    using EnvDTE80;

    public sealed class OpenDocument
    {
        private readonly string path;

        public OpenDocument(string path)
        {
            this.path = path;
            Text = File.ReadAllText(path);
        }

        public string Text { get; }

        /// <summary>
        /// The caret's line and column, 1-based; 0 while the caret has not moved.
        /// </summary>
        public int CaretLine { get; private set; }

        public int CaretColumn { get; private set; }

        /// <summary>
        /// The DTE of a Visual Studio whose active document is <paramref name="active"/>, or with
        /// nothing open when it is null.
        /// </summary>
        public static DTE2 Dte(OpenDocument active)
        {
            Document document = active?.AsDocument();
            return HostObject.Make<DTE2>((member, args) =>
                member == "get_ActiveDocument" ? document : throw HostObject.Unanswered(member));
        }

        private Document AsDocument()
        {
            var selection = HostObject.Make<TextSelection>((member, args) =>
                member == "MoveToPoint" ? MoveCaret((TextPoint)args[0]) : throw HostObject.Unanswered(member));
            var textDocument = HostObject.Make<TextDocument>((member, args) =>
                member == "get_Selection" ? selection : throw HostObject.Unanswered(member));
            // Visual Studio has a code model for C# files only.
            var projectItem = HostObject.Make<ProjectItem>((member, args) =>
                member != "get_FileCodeModel" ? throw HostObject.Unanswered(member)
                : path.EndsWith(".cs", StringComparison.OrdinalIgnoreCase) ? CodeModel.Read(Text) : null);
            return HostObject.Make<Document>((member, args) => member switch
            {
                "get_Name" => Path.GetFileName(path),
                "Object" when (string)args[0] == "TextDocument" => textDocument,
                "get_ProjectItem" => projectItem,
                _ => throw HostObject.Unanswered(member),
            });
        }

        private object MoveCaret(TextPoint point)
        {
            CaretLine = point.Line;
            CaretColumn = point.LineCharOffset;
            return null;
        }
    }
}
