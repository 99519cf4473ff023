/*
 * Runs the serzer command end to end through the stub host, with DTEs made from HostObject answers
 * or OpenDocument. Most tests give Driver's Run a source string and a callback that works the
 * search form before it closes. The returned Driver exposes the document's caret, the window title
 * and the messages shown. Some tests build broken DTEs or code elements by hand, so that each
 * missing or unreadable piece takes its own path through the command.
 */
namespace Serzer2026.Tests
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using EnvDTE;
    using EnvDTE80;
    using Microsoft.VisualStudio.Shell;
    using VisualStudioHost;
    using Xunit;
    using static Driver;
    using static VisualStudioHost.Program;

    /// <summary>
    /// Each test checks shown results only: rows, caret positions, control visibility, column
    /// widths and message texts.
    /// </summary>
    public class CommandTests
    {
        [Fact]
        public void LoadingThePackageRegistersTheCommandForTheUiThread()
        {
            OnUiThread(() => { }); // The host's UI thread is up, as Visual Studio's is before it loads a package.
            var package = new Serzer2026Package();
            // Loaded from a thread other than the UI thread, as Visual Studio loads in the background.
            ThreadHelper.JoinableTaskFactory.Run(package.LoadAsync);

            // The command must be registered after loading. Invoking it from this thread, which is
            // not the UI thread, is expected to throw InvalidOperationException.
            Assert.NotNull(CommandsOf(package).FindCommand(SerzerCommand));
            Assert.Throws<InvalidOperationException>(() => CommandsOf(package).GlobalInvoke(SerzerCommand));
        }

        [Fact]
        public void TheCommandMovesTheCaretToTheMemberPicked()
        {
            const string source = @"namespace Sample
{
    public class Shapes
    {
        [System.Obsolete]
        public int Size { get; set; }

        [System.Obsolete]
        public void Draw(int times)
        {
        }
    }
}";
            Driver ok = Run(source, form => { Type(form, "draw"); Find<Button>(form, "btnOK").PerformClick(); });
            Assert.Equal("Sample.cs", ok.Title);
            Assert.Equal((9, 9), (ok.Document.CaretLine, ok.Document.CaretColumn));

            Driver enter = Run(source, form => { Type(form, "SIZE"); PressEnter(form); });
            Assert.Equal((5, 9), (enter.Document.CaretLine, enter.Document.CaretColumn));

            Driver doubleClick = Run(source, form => { Type(form, "draw"); DoubleClick(form.SearchBox); });
            Assert.Equal(9, doubleClick.Document.CaretLine);

            // Cancel leaves the caret at 0, OpenDocument's value for a caret that never moved.
            Assert.Equal(0, Run(source, form => { Type(form, "draw"); Find<Button>(form, "btnCancel").PerformClick(); }).Document.CaretLine);
            // OK with nothing selected closes as Cancel.
            Assert.Equal(0, Run(source, form => { Type(form, "nothing"); Find<Button>(form, "btnOK").PerformClick(); }).Document.CaretLine);
        }

        /// <summary>
        /// The document answers "Object" with textDocument and get_Name with "Sample.cs". Every
        /// other member, get_ProjectItem included, gets projectItem. The DTE answers every member,
        /// get_ActiveDocument included, with that document.
        /// </summary>
        private static DTE2 Dte(object textDocument, object projectItem)
        {
            var document = HostObject.Make<Document>((member, args)
                => member == "Object" ? textDocument : member == "get_Name" ? "Sample.cs" : projectItem);
            return HostObject.Make<DTE2>((member, args) => document);
        }

        [Fact]
        public void EachMissingPieceGetsItsOwnMessage()
        {
            // Every member of this TextDocument, Selection included, is null. Every member of
            // noElements gives a FileCodeModel whose CodeElements is null.
            var text = HostObject.Make<TextDocument>((member, args) => null);
            var noElements = HostObject.Make<ProjectItem>((member, args) => HostObject.Make<FileCodeModel>((m, a) => null));
            Assert.Equal(new[] { "Unable to obtain a DTE service." }, RunOn(null).Messages);
            Assert.Equal(new[] { "There is no active document available." }, RunOn(OpenDocument.Dte(null)).Messages);
            Assert.Equal(new[] { "This active document is not available as a TextDocument" }, RunOn(Dte(null, null)).Messages);
            Assert.Equal(new[] { "The active document's project item is not assigned." }, RunOn(Dte(text, null)).Messages);
            // A file not ending in .cs gets a null FileCodeModel from OpenDocument, as Visual
            // Studio gives for non-C# files.
            Assert.Equal(new[] { "The project item's FileCodeModel is not assigned." }, Run("class NotCSharp { }", fileName: "notes.txt").Messages);
            Assert.Equal(new[] { "The FileCodeModel does not have any code elements." }, RunOn(Dte(text, noElements)).Messages);
            // Every DTE member throws here. The message adds the exception's text after a blank
            // line.
            Assert.Equal(new[] { "An unanticipated error has occurred :(\n\nThe error was broken" },
                RunOn(HostObject.Make<DTE2>((member, args) => throw new InvalidOperationException("broken"))).Messages);

            // A using directive is not a member declaration, so the code model has zero elements.
            // That case shows no message and leaves Title null.
            Driver noMembers = Run("using System;\n");
            Assert.Empty(noMembers.Messages);
            Assert.Null(noMembers.Title);
        }

        [Fact]
        public void TheListShowsEveryKindOfMember()
        {
            // Rows read access|type|name|classification|number. Internal Circle shows as
            // "project", and the unmarked nested enum Color as "private". Interfaces go in braces
            // with the base class after them, while an interface lists its own bases in braces.
            const string source = @"namespace Sample
{
    public interface IShape : System.IDisposable, System.ICloneable
    {
        void Draw();
    }

    class Circle : System.EventArgs, IShape, System.IComparable
    {
        private int radius, diameter;
        public event System.EventHandler Changed;
        public string Name { get; set; }
        protected int Area => 0;
        public int Grow(int by, string why) { return by; }
        enum Color { Red, Green }
        internal enum Empty { }
        public struct Point : System.IComparable { public int X; }
        delegate void Handler();
    }
}";
            string[] rows = null;
            int[] ids = null;
            bool errorShown = true;
            Run(source, form =>
            {
                rows = Rows(form);
                ids = form.SearchBox.Items.Cast<ListViewItem>().Select(item => (int)item.Tag).ToArray();
                errorShown = Find<Label>(form, "lblError").Visible;
            });

            // "radius, diameter" gives two rows from one field declaration. Enum values appear
            // only inside braces, and the delegate gives no row. Members of IShape, Circle and
            // Point follow each container in source order.
            Assert.Equal(new[]
            {
                "public|interface|IShape {IDisposable, ICloneable}|interface|0",
                "public|void|Draw ()|method|2",
                "project|class|Circle {IShape, IComparable} EventArgs|class|0",
                "private|int|radius |variable|6",
                "private|int|diameter |variable|6",
                "public||Changed |event|3",
                "public|string|Name {get, set}|property|4",
                "protected|int|Area {get}|property|4",
                "public|int|Grow (by, why)|method|2",
                "private|enum|Color {Red, Green}|enum|5",
                "project|enum|Empty {}|enum|5",
                "public|struct|Point {IComparable}|struct|0",
                "public|int|X |variable|6",
            }, rows);
            // Item tags number the 13 rows 1 to 13 in list order.
            Assert.Equal(Enumerable.Range(1, 13), ids);
            Assert.False(errorShown);
        }

        [Fact]
        public void TypingNarrowsTheListAndArrowsMoveTheSelection()
        {
            // "ALP" matches Alpha, alphabet and GetALPHA but not Beta, so matching ignores case
            // and finds the text anywhere in a name.
            Run("class Names { int Alpha; int alphabet; int Beta; void GetALPHA() { } }", form =>
            {
                var search = Find<TextBox>(form, "txtSearch");
                Type(form, "ALP");
                Assert.Equal(new[] { "Alpha ", "alphabet ", "GetALPHA ()" }, Names(form));
                Assert.Equal(0, form.SearchBox.SelectedIndices[0]);

                // From index 0, Down twice reaches the last row, 2. A third Down stays at 2, and
                // Up then goes back to 1.
                foreach ((Keys key, int selected) in new[] { (Keys.Down, 1), (Keys.Down, 2), (Keys.Down, 2), (Keys.Up, 1) })
                {
                    KeyUp(search, key);
                    Assert.Equal(selected, form.SearchBox.SelectedIndices[0]);
                }
            });
        }

        [Fact]
        public void ClassificationsFilterTheList()
        {
            Run("class K { int v; void m() { } int p { get; set; } event System.EventHandler e; enum En { } interface I { } struct S { } }", form =>
            {
                string[] all = Names(form);
                Assert.Equal(8, all.Length);
                Find<CheckBox>(form, "chkMethods").Checked = true;
                Assert.Equal(all, Names(form));
                Find<CheckBox>(form, "chkAll").Checked = false;
                Assert.Equal(new[] { "m ()" }, Names(form));
                Find<CheckBox>(form, "chkMethods").Checked = false;
                Assert.Empty(Names(form));

                // A class with no written base shows "Object", the BaseType Roslyn gives it. Its
                // empty interface part leaves two spaces before that name.
                foreach ((string box, string name) in new[]
                {
                    ("chkVars", "v "), ("chkMethods", "m ()"), ("chkProperties", "p {get, set}"), ("chkClass", "K  Object"),
                    ("chkEnums", "En {}"), ("chkEvent", "e "), ("chkInterface", "I "), ("chkStruct", "S "),
                })
                {
                    Find<CheckBox>(form, box).Checked = true;
                    Assert.Equal(new[] { name }, Names(form));
                    Find<CheckBox>(form, box).Checked = false;
                }

                Find<CheckBox>(form, "chkAll").Checked = true;
                Assert.Equal(all.OrderBy(name => name), Names(form).OrderBy(name => name));
            });
        }

        [Fact]
        public void ColumnsHideAndComeBackAndParameterTypesSwitch()
        {
            // Index 0 of the list is class C itself, so Grow is row 1.
            Run("class C { int Grow(int by, string why) { return by; } }", form =>
            {
                // Each column's width drops to 0 when its box is cleared and comes back to the
                // same width when checked.
                foreach ((string box, int column) in new[] { ("chkAccess", 1), ("chkType", 2), ("chkClassification", 4) })
                {
                    int width = form.SearchBox.Columns[column].Width;
                    Find<CheckBox>(form, box).Checked = false;
                    Assert.Equal(0, form.SearchBox.Columns[column].Width);
                    Find<CheckBox>(form, box).Checked = true;
                    Assert.Equal(width, form.SearchBox.Columns[column].Width);
                }

                var types = Find<CheckBox>(form, "chkShowParameterTypes");
                types.Checked = true;
                Assert.Equal("Grow (int by, string why)", Names(form)[1]);
                types.Checked = false;
                Assert.Equal("Grow (by, why)", Names(form)[1]);
            });
        }

        [Fact]
        public void InfoShowsTheVersionAndTipsAndHideReturnsToTheList()
        {
            Run("class C { }", form =>
            {
                var info = Find<Button>(form, "btnInfo");
                info.PerformClick();
                // The info view is the single Panel inside pnlFill. Its controls' texts hold the
                // version line and the tips.
                string[] texts = Find<Panel>(form, "pnlFill").Controls.OfType<Panel>().Single().Controls.Cast<Control>().Select(label => label.Text).ToArray();
                // The expected version comes from the AssemblyFileVersionAttribute of the assembly
                // that holds frmSearch.
                string version = typeof(frmSearch).Assembly.GetCustomAttribute<AssemblyFileVersionAttribute>().Version;
                Assert.Contains("version " + version, texts);
                Assert.Contains(texts, text => text.StartsWith("Some keyboarding tips:"));
                Assert.False(form.SearchBox.Visible);

                info.PerformClick();
                Assert.True(form.SearchBox.Visible);
            });
        }

        [Fact]
        public void TypesOfOtherLanguagesGetTheirIconAndAnUnreadableAccessIsNoted()
        {
            // These elements are built by hand rather than by the Roslyn code model. Any member
            // not listed in Element answers with an empty collection, so no bases or members show.
            CodeElements Elements(params CodeElement[] items)
                => HostObject.Make<CodeElements>((member, args) => member == "get_Count" ? (object)items.Length : items[(int)args[0] - 1]);
            CodeElement Element(vsCMElement kind, string name, string language, Type type)
                => HostObject.Make<CodeElement>((member, args) => member switch
                {
                    "get_Kind" => kind,
                    "get_Name" => name,
                    "get_Language" => language,
                    "get_Access" when kind == vsCMElement.vsCMElementProperty => throw new COMException("unreadable"),
                    "get_Access" => vsCMAccess.vsCMAccessPublic,
                    "get_Type" => HostObject.Make<CodeTypeRef>((m, a) => "int"),
                    "get_Getter" => HostObject.Make<CodeFunction>((m, a) => null),
                    "get_Setter" => null,
                    _ => Elements(),
                }, typeof(CodeElement), type);

            // Class, interface and struct elements are given in Visual Basic (VB) and MC
            // languages. The expected rows give VB types number 1 and MC types number 8, whatever
            // their kind.
            CodeElements elements = Elements(
                Element(vsCMElement.vsCMElementClass, "Basic", CodeModelLanguageConstants.vsCMLanguageVB, typeof(CodeClass)),
                Element(vsCMElement.vsCMElementClass, "Managed", CodeModelLanguageConstants.vsCMLanguageMC, typeof(CodeClass)),
                Element(vsCMElement.vsCMElementInterface, "IBasic", CodeModelLanguageConstants.vsCMLanguageVB, typeof(CodeInterface)),
                Element(vsCMElement.vsCMElementStruct, "Managed", CodeModelLanguageConstants.vsCMLanguageMC, typeof(CodeStruct)),
                Element(vsCMElement.vsCMElementProperty, "Size", CodeModelLanguageConstants.vsCMLanguageVB, typeof(CodeProperty)));
            var projectItem = HostObject.Make<ProjectItem>((member, args) => HostObject.Make<FileCodeModel>((m, a) => elements));
            string[] rows = null;
            bool errorShown = false;
            RunOn(Dte(HostObject.Make<TextDocument>((member, args) => null), projectItem), form =>
            {
                rows = Rows(form);
                errorShown = Find<Label>(form, "lblError").Visible;
            });

            // The property's get_Access throws a COMException. Its row then has an empty access
            // field and the note, and lblError becomes visible. Its getter is a non-null
            // CodeFunction and its setter null, giving "{get}".
            Assert.Equal(new[]
            {
                "public|class|Basic |class|1",
                "public|class|Managed |class|8",
                "public|interface|IBasic |interface|1",
                "public|struct|Managed |struct|8",
                "|int|Size {get} (NOTE! COULD NOT DETERMINE ACCESS LEVEL)|property|4",
            }, rows);
            Assert.True(errorShown);
        }

        [Fact]
        public void AMemberThatCannotBeReadIsLeftOutAndMarked()
        {
            // The parameter in "Lost(int)" has no name. CodeModel's Name throws a COMException for
            // it, so Lost is dropped while later members such as "after" are still listed and
            // lblError shows.
            Run("class Broken { int kept; void Lost(int) { } int after; }", form =>
            {
                Assert.Equal(new[] { "Broken  Object", "kept ", "after " }, Names(form));
                Assert.True(Find<Label>(form, "lblError").Visible);
            });
        }
    }
}
