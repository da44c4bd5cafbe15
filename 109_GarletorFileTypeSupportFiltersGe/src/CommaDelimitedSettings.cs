namespace Garletor.FileTypeSupport.Filters.GenericDelimited
{
    /// <summary>
    /// The settings of the comma-delimited file type: fields separated by commas.
    /// </summary>
    public class CommaDelimitedSettings : GeneralSettings
    {
        protected override DelimiterType DefaultDelimiterType => DelimiterType.Comma;
    }
}
