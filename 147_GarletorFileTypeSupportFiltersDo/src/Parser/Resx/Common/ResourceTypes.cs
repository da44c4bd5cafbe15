namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Resx.Common
{
    /// <summary>
    /// The kinds of .resources an assembly embeds: plain string tables (system, and the old format) and the
    /// resources of Windows Forms designers. GenericResx and WinFormResx are the names the reader's check gives them.
    /// </summary>
    internal enum ResourceTypes
    {
        system,
        oldFrufra,
        winForms,
        GenericResx = system,
        WinFormResx = winForms
    }
}
