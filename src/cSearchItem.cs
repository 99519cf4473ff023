/*
 * Holds one searchable entry for a code element from the Visual Studio automation model: the
 * element itself, its text for display and for matching, descriptions, an ID, its access level and
 * its member type. The matching text is stored lowercased while the display text keeps its casing.
 * Two read-only properties turn the access and member-type enum values into short labels, and
 * return an empty string for any value that has no label.
 */
using System;

namespace Serzer2026
{
    public class cSearchItem
    {
        private string _displaySearchText;
        /// <summary>
        /// Always holds lowercased text, set only through SearchText, unlike _displaySearchText,
        /// which keeps the casing it was given.
        /// </summary>
        private string _searchText;
        private string _description;
        private string _alternateDescription;
        public eMemberType _memberType;
        private int _ID;
        /// <summary>
        /// The automation-model element this entry describes, read and written directly as a public
        /// field.
        /// </summary>
        public EnvDTE.CodeElement ce;
        public EnvDTE.vsCMAccess _access;
        public string mType;
        public eClassFile _classFile;

       


        public string DisplaySearchText
        {
            get { return _displaySearchText; }
            set { _displaySearchText = value; }
        }

        public string SearchText
        {
            get { return _searchText; }
            // Lowercases with the current culture on every set, so a query must be lowercased the
            // same way to match. Assigning null throws a NullReferenceException.
            set { _searchText = value.ToLower(); }
        }


        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string AlternateDescription
        {
            get { return _alternateDescription; }
            set { _alternateDescription = value; }
        }


        public string AccessAsString
        {
            get
            {
                // Project and ProjectOrProtected both map to "project", and any value not listed
                // here returns an empty string.
                switch (_access)
                {
                    case EnvDTE.vsCMAccess.vsCMAccessPublic:
                        return "public";
                    case EnvDTE.vsCMAccess.vsCMAccessAssemblyOrFamily:
                        return "assembly";
                    case EnvDTE.vsCMAccess.vsCMAccessPrivate:
                        return "private";
                    case EnvDTE.vsCMAccess.vsCMAccessProject:
                    case EnvDTE.vsCMAccess.vsCMAccessProjectOrProtected:
                        return "project";
                    case EnvDTE.vsCMAccess.vsCMAccessProtected:
                        return "protected";
                    case EnvDTE.vsCMAccess.vsCMAccessWithEvents:
                        return "with events";
                    default:
                        return "";
                }
            }
        }

        public string MemberTypeAsString
        {
            get
            {
                // mtUnknown and any value not listed give an empty string rather than an error.
                switch (_memberType)
                {
                    case eMemberType.mtClass:
                        return "class";
                    case eMemberType.mtEnum:
                        return "enum";
                    case eMemberType.mtEvent:
                        return "event";
                    case eMemberType.mtEventsDeclaration:
                        return "event declaration";
                    case eMemberType.mtInterface:
                        return "interface";
                    case eMemberType.mtMethod:
                        return "method";
                    case eMemberType.mtProperty:
                        return "property";
                    case eMemberType.mtStruct:
                        return "struct";
                    case eMemberType.mtVar:
                        return "variable";
                    case eMemberType.mtUnknown:
                    default:
                        return "";
                }
            }
        }


    }
}
