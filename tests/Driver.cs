/*
 * Runs the command on one shared STA thread that has a Windows Forms message loop, and answers
 * each window it opens from a 50 ms timer on that same thread. Run writes the source to a new temp
 * folder, opens it as a document, and hands over to RunOn, which runs the command on the UI
 * thread. Answer gives the search dialog to the test's callback, or cancels it, and records the
 * text of any other form before closing it. Failures from the UI thread or the callback are
 * rethrown on the caller's thread with their stack kept. Reflection reaches protected handlers so
 * tests can fake key presses, Enter and double clicks.
 */
namespace Serzer2026.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using System.Windows.Forms;
    using Microsoft.VisualStudio.Shell;
    using VisualStudioHost;

    /// <summary>
    /// Runs the serzer command as the host does, on the one UI thread of the tests, and drives the
    /// modal dialog and message boxes it opens.
    /// </summary>
    internal sealed class Driver
    {
        /// <summary>
        /// Static, so every Driver shares this one thread, and the UI thread is set for
        /// ThreadHelper only once.
        /// </summary>
        private static readonly SynchronizationContext UiThread = StartUiThread();

        /// <summary>
        /// Forms already handled. A form seen again on a later tick is cancelled, not driven again,
        /// so a dialog that stays open cannot hang the test.
        /// </summary>
        private readonly HashSet<Form> answered = new HashSet<Form>();
        private Action<frmSearch> drive;
        /// <summary>
        /// Set in Answer and rethrown after the command returns, instead of escaping from the timer
        /// tick.
        /// </summary>
        private Exception error;

        public List<string> Messages { get; } = new List<string>();

        public string Title { get; private set; }

        public OpenDocument Document { get; private set; }

        /// <summary>
        /// Opens <paramref name="source"/> as the active document, runs the command, and calls
        /// <paramref name="drive"/> on the dialog once it is open.
        /// </summary>
        public static Driver Run(string source, Action<frmSearch> drive = null, string fileName = "Sample.cs")
        {
            // A fresh folder named by a GUID keeps runs apart while keeping the file name the test
            // asked for.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, source);
            var document = new OpenDocument(path);
            Driver run = RunOn(OpenDocument.Dte(document), drive);
            run.Document = document;
            return run;
        }

        public static Driver RunOn(object dte, Action<frmSearch> drive = null)
        {
            var run = new Driver { drive = drive };
            OnUiThread(() =>
            {
                // Timer ticks are handled by any message loop on this thread, modal ones included,
                // so Answer runs while RunSerzer waits on its dialogs. Disposing the timer stops
                // the ticks.
                using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) => run.Answer();
                    timer.Start();
                    Program.RunSerzer(dte);
                }
            });
            if (run.error != null) ExceptionDispatchInfo.Capture(run.error).Throw();
            return run;
        }

        public static void OnUiThread(Action action)
        {
            Exception failure = null;
            // Send blocks until the action finishes. Catching inside the delegate lets the failure
            // be thrown here instead.
            UiThread.Send(_ =>
            {
                try { action(); }
                catch (Exception e) { failure = e; }
            }, null);
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <summary>
        /// Searches nested controls too. Single throws if no control, or more than one, has the
        /// name.
        /// </summary>
        public static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// Sends a key to a control as a key press would, through its protected key handlers.
        /// </summary>
        public static void KeyUp(Control control, Keys key)
            => typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new KeyEventArgs(key) });

        public static void Type(frmSearch form, string text)
        {
            var search = Find<TextBox>(form, "txtSearch");
            search.Text = text;
            // Keys.A stands for an ordinary key, so the key-up handlers react to the new text.
            KeyUp(search, Keys.A);
        }

        /// <summary>
        /// Enter goes through the form's own dialog key processing, as a real key press would.
        /// </summary>
        public static void PressEnter(frmSearch form)
            => typeof(Form).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { Keys.Enter });

        public static void DoubleClick(Control control)
            => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { EventArgs.Empty });

        /// <summary>
        /// The rows of the list: access, type, name with its description, classification and icon.
        /// </summary>
        public static string[] Rows(frmSearch form)
            => form.SearchBox.Items.Cast<ListViewItem>().Select(item => string.Join("|",
                item.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(sub => sub.Text)) + "|" + item.ImageIndex).ToArray();

        /// <summary>
        /// Uses the fourth sub item, which is the third field in a Rows string because Rows skips
        /// the first.
        /// </summary>
        public static string[] Names(frmSearch form)
            => form.SearchBox.Items.Cast<ListViewItem>().Select(item => item.SubItems[3].Text).ToArray();

        private static SynchronizationContext StartUiThread()
        {
            SynchronizationContext context = null;
            using (var ready = new ManualResetEventSlim())
            {
                var thread = new Thread(() =>
                {
                    // The thread is set as the UI thread and its context captured before Run
                    // starts. Run keeps the loop alive for later Send calls.
                    ThreadHelper.SetUIThread();
                    context = SynchronizationContext.Current;
                    ready.Set();
                    Application.Run();
                }) { IsBackground = true };
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                // Waits until context is assigned, so the caller never gets null before the thread
                // is ready.
                ready.Wait();
            }
            return context;
        }

        private void Answer()
        {
            // Copied to a list because closing a form changes OpenForms while it is being walked.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.Visible).ToList())
            {
                if (!answered.Add(form))
                {
                    // Still open after it was answered: what should have closed it did not.
                    form.DialogResult = DialogResult.Cancel;
                }
                else if (form is frmSearch search)
                {
                    Title = search.Text;
                    // With no callback, the dialog is just cancelled.
                    try { (drive ?? (shown => shown.DialogResult = DialogResult.Cancel))(search); }
                    catch (Exception e) { error = e; }
                }
                else
                {
                    // Any other visible form is taken as a message box. Its private msgbox_text
                    // field is read by reflection.
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    form.Close();
                }
            }
        }
    }
}
