namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// A rule that says whether the selected elements are inline ("yes") or structure ("no").
    /// </summary>
    public class XmlParserWithinTextRule : XmlParserRule
    {
        public XmlParserWithinTextRule(string xpathSelector, string withinText, string isActive)
            : base(xpathSelector, isActive)
        {
            WithinText = withinText;
        }

        public string WithinText { get; set; }

        /// <summary>
        /// The rule the parser inserts itself for the default ITS strategy; it is never saved.
        /// </summary>
        public bool IsDefaultITSRule { get; set; }
    }
}
