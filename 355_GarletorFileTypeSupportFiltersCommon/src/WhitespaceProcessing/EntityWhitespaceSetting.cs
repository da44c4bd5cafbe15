namespace Garletor.FileTypeSupport.Filters.Common.WhitespaceProcessing
{
    /// <summary>One level of whitespace handling: the setting's name and whether xml:space="preserve" applies.</summary>
    public class EntityWhitespaceSetting
    {
        public string WhitespaceSetting { get; set; }
        public bool HasXmlSpaceAttribute { get; set; }
    }
}
