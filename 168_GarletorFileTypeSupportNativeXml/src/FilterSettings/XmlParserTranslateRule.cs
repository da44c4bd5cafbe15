namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// A rule that says whether the selected nodes are translated: "yes", "no" or "inherit".
    /// </summary>
    public class XmlParserTranslateRule : XmlParserRule
    {
        /// <summary>
        /// An empty rule whose values are set one by one (as a converted older definition sets them).
        /// </summary>
        public XmlParserTranslateRule() : this(null, null, null)
        {
        }

        public XmlParserTranslateRule(string xpathSelector, string translate, string isActive)
            : base(xpathSelector, isActive)
        {
            Translate = translate;
        }

        public string Translate { get; set; }
    }
}
