namespace Garletor.FileTypeSupport.Filters.Common.Settings
{
    /// <summary>
    /// The entities the XML reader of a file type turns into characters: the XML entity set, and
    /// numeric character references as placeholders or as text.
    /// </summary>
    public class DefaultReaderXmlEntitySettings : DefaultXmlEntitySettingsBase
    {
        public DefaultReaderXmlEntitySettings() : base("ReaderNumericEntitiesToPlaceholders")
        {
        }
    }
}
