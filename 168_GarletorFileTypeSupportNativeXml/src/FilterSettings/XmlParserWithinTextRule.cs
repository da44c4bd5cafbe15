namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// A rule that says whether the selected elements are inline ("yes") or structure ("no").
    /// </summary>
    public class XmlParserWithinTextRule : XmlParserRule
    {
        /// <summary>
        /// An empty rule whose values are set one by one (as a converted older definition sets them).
        /// </summary>
        public XmlParserWithinTextRule() : this(null, null, null)
        {
        }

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
