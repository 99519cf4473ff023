namespace Serzer2026
{
    using System;
    using System.Collections;
    using System.ComponentModel.Design;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using EnvDTE;
    using EnvDTE80;
    using Microsoft.VisualStudio.Shell;

    /// <summary>
    /// Summary description for serzer.
    /// </summary>
    internal sealed class serzer
    {
        /// <summary>
        /// Command ID.
        /// </summary>
        public const int CommandId = 256;

        /// <summary>
        /// Command menu group (command set GUID).
        /// </summary>
        public static readonly Guid CommandSet = new Guid("7c3a9e2f-1b4d-4a8e-9f6c-3d5e7a1b9c0f");

        private readonly AsyncPackage package;
        private bool mErrorFree;
        private SortedList mCache = new SortedList();
        private frmSearch mSearchForm = new frmSearch();

        /// <summary>
        /// Initializes a new instance of the <see cref="serzer"/> class.
        /// Adds our command handlers for menu (commands must exist in the command table file)
        /// </summary>
        /// <param name="commandService">Command service to add command to, not null.</param>
        private serzer(AsyncPackage package, OleMenuCommandService commandService)
        {
            this.package = package ?? throw new ArgumentNullException(nameof(package));
            commandService = commandService ?? throw new ArgumentNullException(nameof(commandService));

            var menuCommandID = new CommandID(CommandSet, CommandId);
            var menuItem = new MenuCommand(this.Execute, menuCommandID);
            commandService.AddCommand(menuItem);
        }

        /// <summary>
        /// Gets the instance of the command.
        /// </summary>
        public static serzer Instance
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the service provider from the owner package.
        /// </summary>
        private Microsoft.VisualStudio.Shell.IAsyncServiceProvider ServiceProvider
        {
            get
            {
                return this.package;
            }
        }

        /// <summary>
        /// Initializes the singleton instance of the command.
        /// </summary>
        /// <param name="package">Owner package, not null.</param>
        public static async System.Threading.Tasks.Task InitializeAsync(AsyncPackage package)
        {
            // Switch to the main thread - the call to AddCommand in serzer's constructor requires
            // the UI thread.
            await ThreadHelper.JoinableTaskFactory.SwitchToMainThreadAsync(package.DisposalToken);

            // The service is cast with "as", so a missing menu service becomes null and the
            // constructor then throws ArgumentNullException.
            OleMenuCommandService commandService = await package.GetServiceAsync(typeof(IMenuCommandService)) as OleMenuCommandService;
            Instance = new serzer(package, commandService);
        }

        /// <summary>
        /// This function is the callback used to execute the command when the menu item is clicked.
        /// See the constructor to see how the menu item is associated with this function using
        /// OleMenuCommandService service and MenuCommand class.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void Execute(object sender, EventArgs e)
        {
            // The command handler and everything below it use EnvDTE objects, which must be
            // reached from the UI thread.
            ThreadHelper.ThrowIfNotOnUIThread();
            DoSerzer();
        }


        /// <summary>
        /// This is the main function
        /// </summary>
        public void DoSerzer()
        {
            ThreadHelper.ThrowIfNotOnUIThread();
            try
            {
                DTE2 anApp;
                int anAnswer;
                vsCMPart aPart;
                Document aDoc;

                anApp = (DTE2)Package.GetGlobalService(typeof(EnvDTE.DTE));
                if (anApp == null)
                {
                    DoMessage("Unable to obtain a DTE service.");
                    return;
                }

                aDoc = anApp.ActiveDocument;
                if (aDoc == null)
                {
                    DoMessage("There is no active document available.");
                    return;
                }

                TextDocument textDocument;
                try
                {
                    // Object can throw for documents without a text view, which is reported as an
                    // error; a null result is reported separately as information.
                    textDocument = aDoc.Object("TextDocument") as TextDocument;
                }
                catch
                {
                    DoMessage("This active document is not available as a TextDocument", MessageBoxIcon.Error);
                    return;
                }

                if (textDocument == null)
                {
                    DoMessage("This active document is not available as a TextDocument",
                        MessageBoxIcon.Information);
                    return;
                }

                ProjectItem projectItem;
                projectItem = aDoc.ProjectItem;
                if (projectItem == null)
                {
                    DoMessage("The active document's project item is not assigned.");
                    return;
                }

                FileCodeModel fileCodeModel;
                fileCodeModel = projectItem.FileCodeModel;
                if (fileCodeModel == null)
                {
                    DoMessage("The project item's FileCodeModel is not assigned.");
                    return;
                }

                CodeElements aCodeElements;
                aCodeElements = fileCodeModel.CodeElements;
                if (aCodeElements == null)
                {
                    DoMessage("The FileCodeModel does not have any code elements.");
                    return;
                }

                // The cache and the error flag are reset before each fill, and the ID counter
                // starts at 1, so every run numbers the items 1, 2, 3 and so on in the order they
                // are found.
                mCache.Clear();
                anAnswer = 1;
                mErrorFree = true;
                FillStash(mCache, aCodeElements, ref anAnswer);
                // With no searchable elements the dialog is never shown and the command ends
                // without a message.
                if (mCache.Count == 0) return;

                mSearchForm.SearchCache = mCache;
                // A false value here means at least one element threw while it was read, so the
                // list the dialog shows may be incomplete.
                mSearchForm.ErrorFree = mErrorFree;
                mSearchForm.Init();
                mSearchForm.Text = aDoc.Name;
                if (mSearchForm.ShowDialog() != DialogResult.OK) return;

                anAnswer = mSearchForm.SelectedID;
                // SelectedID is checked against 1..Count because IDs are handed out from 1 upward
                // with no gaps, so any value outside that range cannot be a key in the cache and
                // the indexer would return null.
                if ((anAnswer < 1) || (anAnswer > mCache.Count))
                    return;

                // The SortedList is keyed by the int ID, so this indexer looks up by key, not by
                // position; both agree here only because IDs start at 1 and rise by one per added
                // item.
                var EntryToGoTo = mCache[anAnswer] as cSearchItem;

                // Methods go to their header, everything else to the whole element
                switch (EntryToGoTo._memberType)
                {
                    case eMemberType.mtMethod:
                        aPart = vsCMPart.vsCMPartHeader;
                        break;
                    default:
                        aPart = vsCMPart.vsCMPartWholeWithAttributes;
                        break;
                }

                // Moving to the end point first and then to the start point leaves the caret at
                // the start while the editor scrolls so the element's end has been brought into
                // view as well.
                textDocument.Selection.MoveToPoint(EntryToGoTo.ce.EndPoint, false);
                // For methods the header part puts the caret on the signature; for other kinds the
                // whole element including attributes is used, so the caret lands above any
                // attribute lines.
                textDocument.Selection.MoveToPoint(EntryToGoTo.ce.GetStartPoint(aPart), false);
            }
            catch (Exception e)
            {
                DoMessage("An unanticipated error has occurred :(\n\nThe error was " + e.Message,
                    MessageBoxIcon.Error);
            }
        }

        public void DoMessage(string s)
        {
            DoMessage(s, MessageBoxIcon.Information);
        }

        public void DoMessage(string s, MessageBoxIcon anIcon)
        {
            System.Windows.Forms.MessageBox.Show(s, "serzer 2026",
                MessageBoxButtons.OK, anIcon);
        }


        /// <summary>
        /// Walks a code element collection depth first and adds one cache entry per class, enum,
        /// field, method, property, event, interface and struct, recursing into namespaces,
        /// classes, interfaces and structs. Items get consecutive IDs through anID in visiting
        /// order, so a containing type always gets a lower ID than its members.
        /// </summary>
        public void FillStash(SortedList ACache, CodeElements ces, ref int anID)
        {
            CodeClass cc;
            CodeElement ce;
            CodeEnum cn;
            CodeEvent cv;
            CodeFunction cf;
            CodeInterface cint;
            CodeParameter cp;
            CodeProperty cpr;
            CodeStruct cstruct;
            CodeVariable cvar;
            string anAlternateDescription;
            cSearchItem lastAdded;
            int i;
            int j;
            string MetaDescription = "";
            string AlternateDescription = "";

            ThreadHelper.ThrowIfNotOnUIThread();
            // EnvDTE collections are 1-based, so the loop runs from 1 up to and including Count.
            for (i = 1; i <= ces.Count; i++)
            {
                ce = ces.Item(i);
                // A failure on a single element only clears mErrorFree and moves on to the next
                // element, so one unreadable member does not stop the whole scan.
                try
                {
                    switch (ce.Kind)
                    {
                        case vsCMElement.vsCMElementNamespace:
                            {
                                // Recursive calls pass mCache rather than ACache, so entries
                                // always land in the field cache whatever collection the caller
                                // passed in.
                                FillStash(mCache, ((CodeNamespace)ce).Members, ref anID);
                            } break;
                        case vsCMElement.vsCMElementClass:
                            {
                                cc = (CodeClass)ce;
                                anAlternateDescription = "";
                                // Only the first base is shown as the alternate description; with
                                // no base it stays empty.
                                if (cc.Bases.Count >= 1)
                                    anAlternateDescription = cc.Bases.Item(1).Name;

                                MetaDescription = "";
                                if (cc.ImplementedInterfaces.Count >= 1)
                                {
                                    // The interface list is wrapped in braces only when there is
                                    // at least one, for example "{IDisposable, IComparable}"; a
                                    // class with none gets an empty description.
                                    MetaDescription = "{";
                                    for (j = 1; j <= cc.ImplementedInterfaces.Count; j++)
                                    {
                                        // Comparing with "{" means a separator is added before
                                        // every name except the first.
                                        if (MetaDescription != "{") MetaDescription = MetaDescription + ", ";
                                        MetaDescription = MetaDescription + cc.ImplementedInterfaces.Item(j).Name;
                                    }
                                    MetaDescription = MetaDescription + "}";
                                }

                                // The class is added before its members are recursed into, so its
                                // ID is lower than every member's ID.
                                lastAdded = AddSearchableItem(mCache, ce, ref anID, MetaDescription,
                                    eMemberType.mtClass, cc.Access, "class", anAlternateDescription);

                                // These GUIDs are the code model language identifiers for C# and
                                // VB; any other language is marked cfOther.
                                if (ce.Language == CodeModelLanguageConstants.vsCMLanguageCSharp)
                                {
                                    // C#
                                    lastAdded._classFile = eClassFile.cfCSharp;
                                }
                                else if (ce.Language == CodeModelLanguageConstants.vsCMLanguageVB)
                                {
                                    // VB
                                    lastAdded._classFile = eClassFile.cfVB;
                                }
                                else
                                {
                                    lastAdded._classFile = eClassFile.cfOther;
                                }

                                FillStash(mCache, cc.Members, ref anID);
                            }
                            break;
                        case vsCMElement.vsCMElementEnum:
                            {
                                cn = (CodeEnum)ce;
                                MetaDescription = "";
                                for (j = 1; j <= cn.Members.Count; j++)
                                {
                                    if (MetaDescription != "") MetaDescription = MetaDescription + ", ";
                                    MetaDescription = MetaDescription + cn.Members.Item(j).Name;
                                }

                                // Enum members are joined into one braced list, for example "{Red,
                                // Green, Blue}"; an enum with no members gives "{}".
                                AddSearchableItem(mCache, ce, ref anID, "{" + MetaDescription + "}",
                                    eMemberType.mtEnum, cn.Access, "enum");
                            }
                            break;

                        case vsCMElement.vsCMElementVariable:
                            {
                                cvar = (CodeVariable)ce;
                                AddSearchableItem(mCache, ce, ref anID, "", eMemberType.mtVar,
                                    cvar.Access, cvar.Type.AsString);
                            }
                            break;

                        case vsCMElement.vsCMElementFunction:
                            {
                                cf = (CodeFunction)ce;
                                MetaDescription = "";
                                AlternateDescription = "";
                                // Two lists are built together: typed parameters such as "(int a,
                                // string b)" for the description and bare names such as "(a, b)"
                                // for the alternate description.
                                for (j = 1; j <= cf.Parameters.Count; j++)
                                {
                                    cp = (CodeParameter)cf.Parameters.Item(j);
                                    if (MetaDescription != "") MetaDescription = MetaDescription + ", ";
                                    if (AlternateDescription != "") AlternateDescription = AlternateDescription + ", ";

                                    MetaDescription = MetaDescription + cp.Type.AsString + " " + cp.Name;
                                    AlternateDescription = AlternateDescription + cp.Name;
                                }

                                AddSearchableItem(mCache, ce, ref anID, "(" + MetaDescription + ")",
                                    eMemberType.mtMethod,
                                    cf.Access,
                                    cf.Type.AsString, "(" + AlternateDescription + ")");
                            }
                            break;

                        case vsCMElement.vsCMElementProperty:
                            {
                                cpr = (CodeProperty)ce;
                                MetaDescription = "";
                                // The description is "get", "set" or "get, set" depending on which
                                // accessors exist.
                                if (cpr.Getter != null) MetaDescription = "get";
                                if (cpr.Setter != null)
                                {
                                    if (MetaDescription != "") MetaDescription = MetaDescription + ", ";
                                    MetaDescription = MetaDescription + "set";
                                }

                                vsCMAccess TheirAccess;
                                string accessNote;
                                // Reading the access level can throw for some properties; the item
                                // is still added with the default access and a note, and the run
                                // is flagged as not error free.
                                try
                                {
                                    TheirAccess = cpr.Access;
                                    accessNote = "";
                                }
                                catch
                                {
                                    TheirAccess = vsCMAccess.vsCMAccessDefault;
                                    accessNote = "(NOTE! COULD NOT DETERMINE ACCESS LEVEL)";
                                    mErrorFree = false;
                                }

                                AddSearchableItem(mCache, ce, ref anID, "{" + MetaDescription + "}",
                                    eMemberType.mtProperty, TheirAccess, cpr.Type.AsString, accessNote);
                            }
                            break;

                        case vsCMElement.vsCMElementEvent:
                            {
                                cv = (CodeEvent)ce;
                                AddSearchableItem(mCache, ce, ref anID, "", eMemberType.mtEvent, cv.Access);
                            }
                            break;

                        case vsCMElement.vsCMElementEventsDeclaration:
                            {
                                AddSearchableItem(mCache, ce, ref anID, "", eMemberType.mtEventsDeclaration);
                            }
                            break;

                        case vsCMElement.vsCMElementInterface:
                            {
                                vsCMAccess TheirAccess;
                                cint = (CodeInterface)ce;
                                MetaDescription = "";
                                if (cint.Bases.Count >= 1)
                                {
                                    MetaDescription = "{";
                                    for (j = 1; j <= cint.Bases.Count; j++)
                                    {
                                        if (MetaDescription != "{") MetaDescription = MetaDescription + ", ";
                                        MetaDescription = MetaDescription + cint.Bases.Item(j).Name;
                                    }
                                    MetaDescription = MetaDescription + "}";
                                }

                                // As with properties, an interface whose access cannot be read is
                                // still listed, using the default access.
                                try
                                {
                                    TheirAccess = cint.Access;
                                }
                                catch
                                {
                                    TheirAccess = vsCMAccess.vsCMAccessDefault;
                                    mErrorFree = false;
                                }

                                lastAdded = AddSearchableItem(mCache, ce, ref anID, MetaDescription,
                                    eMemberType.mtInterface, TheirAccess, "interface");

                                if (ce.Language == CodeModelLanguageConstants.vsCMLanguageCSharp)
                                {
                                    // C#
                                    lastAdded._classFile = eClassFile.cfCSharp;
                                }
                                else if (ce.Language == CodeModelLanguageConstants.vsCMLanguageVB)
                                {
                                    // VB
                                    lastAdded._classFile = eClassFile.cfVB;
                                }
                                else
                                {
                                    lastAdded._classFile = eClassFile.cfOther;
                                }


                                FillStash(mCache, cint.Members, ref anID);
                            } break;

                        case vsCMElement.vsCMElementStruct:
                            {
                                vsCMAccess TheirAccess;
                                cstruct = (CodeStruct)ce;
                                MetaDescription = "";
                                if (cstruct.ImplementedInterfaces.Count >= 1)
                                {
                                    MetaDescription = "{";
                                    for (j = 1; j <= cstruct.ImplementedInterfaces.Count; j++)
                                    {
                                        if (MetaDescription != "{") MetaDescription = MetaDescription + ", ";
                                        MetaDescription = MetaDescription + cstruct.ImplementedInterfaces.Item(j).Name;
                                    }
                                    MetaDescription = MetaDescription + "}";
                                }

                                try
                                {
                                    TheirAccess = cstruct.Access;
                                }
                                catch
                                {
                                    TheirAccess = vsCMAccess.vsCMAccessDefault;
                                    mErrorFree = false;
                                }

                                lastAdded = AddSearchableItem(mCache, ce, ref anID, MetaDescription,
                                    eMemberType.mtStruct, TheirAccess, "struct");

                                if (ce.Language == CodeModelLanguageConstants.vsCMLanguageCSharp)
                                {
                                    // C#
                                    lastAdded._classFile = eClassFile.cfCSharp;
                                }
                                else if (ce.Language == CodeModelLanguageConstants.vsCMLanguageVB)
                                {
                                    // VB
                                    lastAdded._classFile = eClassFile.cfVB;
                                }
                                else
                                {
                                    lastAdded._classFile = eClassFile.cfOther;
                                }


                                FillStash(mCache, cstruct.Members, ref anID);
                            } break;

                        // Attributes, delegates and parameters are deliberately not listed; any
                        // other kind that is not matched is also ignored.
                        case vsCMElement.vsCMElementAttribute:
                            break;

                        case vsCMElement.vsCMElementDelegate:
                            break;
                        case vsCMElement.vsCMElementParameter:
                            break;
                    }
                }
                catch (Exception)
                {
                    mErrorFree = false;
                }
            }
        }


        /// <summary>
        /// The shorter overloads fill in the default access, an empty type and an empty alternate
        /// description, then delegate to the full version.
        /// </summary>
        private cSearchItem AddSearchableItem(SortedList ACache, CodeElement ce, ref int anID,
            string ADescriptor, eMemberType AMemberType)
        {
            ThreadHelper.ThrowIfNotOnUIThread();
            return AddSearchableItem(ACache, ce, ref anID, ADescriptor,
                AMemberType, vsCMAccess.vsCMAccessDefault);
        }


        private cSearchItem AddSearchableItem(SortedList ACache, CodeElement ce, ref int anID,
            string ADescriptor, eMemberType AMemberType,
            vsCMAccess AAccess)
        {
            ThreadHelper.ThrowIfNotOnUIThread();
            return AddSearchableItem(ACache, ce, ref anID, ADescriptor,
                AMemberType, AAccess, "");
        }


        private cSearchItem AddSearchableItem(SortedList ACache, CodeElement ce, ref int anID,
            string ADescriptor, eMemberType AMemberType,
            vsCMAccess AAccess, string AType)
        {
            ThreadHelper.ThrowIfNotOnUIThread();
            return AddSearchableItem(ACache, ce, ref anID, ADescriptor,
                AMemberType, AAccess, AType, "");
        }

        private cSearchItem AddSearchableItem(SortedList ACache, CodeElement ce, ref int anID,
            string ADescriptor, eMemberType AMemberType,
            vsCMAccess AAccess, string AType, string AAlternateDescription)
        {
            ThreadHelper.ThrowIfNotOnUIThread();
            var newItem = new cSearchItem();
            newItem.DisplaySearchText = ce.Name;
            newItem.SearchText = ce.Name;
            newItem.Description = ADescriptor;
            newItem.AlternateDescription = AAlternateDescription;
            newItem._memberType = AMemberType;
            newItem.ce = ce;
            // The item takes the current ID and the counter moves on by one, so the next item gets
            // the following number.
            newItem.ID = anID;
            newItem._access = AAccess;
            newItem.mType = AType;
            anID++;

            // SortedList.Add throws on a duplicate key; keys stay unique as long as anID only
            // increases during one fill.
            ACache.Add(newItem.ID, newItem);
            return newItem;
        }

        /// <summary>
        /// Returns the file version attribute when present, otherwise the assembly version, and an
        /// empty string if reading either fails.
        /// </summary>
        public static string GetVersion()
        {
            string theResult;
            try
            {
                System.Reflection.AssemblyFileVersionAttribute[] fileVersionAttributes;
                fileVersionAttributes = (System.Reflection.AssemblyFileVersionAttribute[])
                    typeof(serzer).Assembly.GetCustomAttributes
                        (typeof(System.Reflection.AssemblyFileVersionAttribute), false);
                if (fileVersionAttributes.Length > 0)
                    theResult = fileVersionAttributes[0].Version;
                else
                    theResult = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            catch
            {
                theResult = "";
            }
            return theResult;
        }
    }

    /// <summary>
    /// Using the Async version of a package has significant advantages including: 
    /// 1. You can reference Microsoft.VisualStudio.Threading to use asynchronous programming 
    ///    patterns in your package asynchronous Initialize() and in BackgroundLoad() and 
    ///    OnLoadOptions() NOTE: It is strongly encouraged you DO NOT use async/await in those 
    ///    areas and instead focus on the Async version of those methods 
    /// 2. You do not use use ProvideAutoLoad with only UIContextGuids, instead all users are available 
    ///    to add triggers to your package using the VSIX manifest
    /// 
    /// The AsyncPackage class supports both synchronous and asynchronous initialization. 
    /// The virtual Initialize() method is called synchronously on the UI thread by default, and some 
    /// services are not available to be used in this method.  
    /// We can override the virtual InitializeAsync() method to do work on a background thread, call 
    /// async methods, and still have access to services from the Initialize method.
    /// 
    /// MAJOR BENEFITS: 
    /// * Performance, we are not blocking the UI thread on load anymore. This is a big deal since this 
    ///   was a leading cause of visual studio hangs. 
    /// * Simplicity, you now have the power of Async tasks to easier execute code on the UI thread 
    ///   using: Microsoft.VisualStudio.Threading.JoinableTaskFactory.SwitchToMainThreadAsync() 
    /// * ProvideAutoLoad with only context guids was problematic, it would often time cause visual 
    ///   studio to hang, so we are restricting that feature
    /// 
    /// 
    /// For more on the Async package see: @link https://github.com/Microsoft/VSSDK-Extensibility-Samples/blob/master/AsyncPackageSample/README.md
    ///
    /// NOTE: Async packages can be converted to synchronous loading packages by adding a SyncLoad attribute to the class

    /// </summary>
    [PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
    [ProvideMenuResource("Menus.ctmenu", 1)] // Registers .ctmenu with the ProvideMenuResource attribute - This informs VS that this package provides UI elements.
    [Guid(PackageGuidString)] // Registers the package GUID
    public sealed class Serzer2026Package : AsyncPackage
    {
        /// <summary>
        /// Serzer2026Package GUID string.
        /// </summary>
        public const string PackageGuidString = "403f1496-06a8-492a-a1f1-10c024d1e7e1";

        #region Package Members

        /// <summary>
        /// Initialization of the package; this method is called right after the package is sited, so this is the place
        /// where you can put all the initialization code that rely on services provided by VisualStudio.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token to monitor for initialization cancellation, which can occur when VS is shutting down.</param>
        /// <param name="progress">A provider for progress updates.</param>
        /// <returns>A task representing the async work of package initialization, or an already completed task if there is none. Do not return null from this method.</returns>
        protected override async System.Threading.Tasks.Task InitializeAsync(System.Threading.CancellationToken cancellationToken, IProgress<ServiceProgressData> progress)
        {
            // When initialized asynchronously, the current thread may not be the UI thread; ensure you're on it
            // before accessing the menu command service.
            await this.JoinableTaskFactory.SwitchToMainThreadAsync(cancellationToken);

            // The command is registered after the switch to the main thread, since its constructor
            // adds the menu command.
            await serzer.InitializeAsync(this);
        }

        #endregion
    }

}
