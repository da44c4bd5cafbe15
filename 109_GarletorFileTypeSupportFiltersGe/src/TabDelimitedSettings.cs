namespace Garletor.FileTypeSupport.Filters.GenericDelimited
{
    /// <summary>
    /// The settings of the tab-delimited file type: fields separated by tabs.
    /// </summary>
    public class TabDelimitedSettings : GeneralSettings
    {
        protected override DelimiterType DefaultDelimiterType => DelimiterType.Tab;
    }
}
