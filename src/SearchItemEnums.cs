namespace Serzer2026
{
    using EnvDTE;

    /// <summary>
    /// Describes the possible types of member items that Serzer can search for.
    /// </summary>
    public enum eMemberType
    {
        /// <summary>
        /// mtUnknown is the zero value, so a member type that was never set reads as unknown.
        /// </summary>
        mtUnknown = 0,
        mtClass,
        mtEnum,
        mtEvent,
        mtEventsDeclaration,
        mtInterface,
        mtMethod,
        mtProperty,
        mtStruct,
        mtVar
    }

    /// <summary>
    /// Describes the higher level code file type, like C# vs VB
    /// </summary>
    public enum eClassFile
    {
        /// <summary>
        /// cfCSharp is the zero value, so an item whose file kind is never assigned reads as C#.
        /// </summary>
        cfCSharp = 0,
        cfVB,
        cfOther
    }
}
