namespace Garletor.FileTypeSupport.Filters.Common.Settings
{
    /// <summary>
    /// The characters the XML writer of a file type writes as entities: the XML entity set, and
    /// numeric character references as placeholders or as text.
    /// </summary>
    public class DefaultWriterXmlEntitySettings : DefaultXmlEntitySettingsBase
    {
        public DefaultWriterXmlEntitySettings() : base("WriterNumericEntitiesToPlaceholders")
        {
        }
    }
}
