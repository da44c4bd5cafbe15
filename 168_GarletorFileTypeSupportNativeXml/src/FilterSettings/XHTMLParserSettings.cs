namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The parser settings of the XHTML file type: the body is translated, the inline elements of HTML stay within
    /// the text, and the attributes a reader sees (alt, title) are translated.
    /// </summary>
    public class XHTMLParserSettings : XmlParserSettings
    {
        private static readonly string[] InlineElements =
        {
            "a", "abbr", "acronym", "b", "bdo", "big", "br", "cite", "code", "dfn", "em", "font", "i", "img", "kbd",
            "q", "s", "samp", "small", "span", "strike", "strong", "sub", "sup", "tt", "u", "var"
        };

        protected override void AddDefaultRules(XmlParserRules rules)
        {
            rules.TranslateRules.Add(new XmlParserTranslateRule("//head", "no", "yes"));
            rules.TranslateRules.Add(new XmlParserTranslateRule("//head/title", "yes", "yes"));
            rules.TranslateRules.Add(new XmlParserTranslateRule("//script", "no", "yes"));
            rules.TranslateRules.Add(new XmlParserTranslateRule("//style", "no", "yes"));
            rules.TranslateRules.Add(new XmlParserTranslateRule("//@alt", "yes", "yes"));
            rules.TranslateRules.Add(new XmlParserTranslateRule("//@title", "yes", "yes"));
            foreach (string element in InlineElements)
            {
                rules.WithinTextRules.Add(new XmlParserWithinTextRule("//" + element, "yes", "yes"));
            }
        }
    }
}
