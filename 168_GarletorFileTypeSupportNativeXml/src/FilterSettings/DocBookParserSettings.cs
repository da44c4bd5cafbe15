namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The parser settings of the DocBook file type: the inline elements of DocBook stay within the text, and
    /// program listings and screens are not translated.
    /// </summary>
    public class DocBookParserSettings : XmlParserSettings
    {
        private static readonly string[] InlineElements =
        {
            "acronym", "application", "citetitle", "code", "command", "emphasis", "filename", "firstterm", "footnoteref",
            "guibutton", "guilabel", "guimenu", "guimenuitem", "keycap", "link", "literal", "option", "parameter",
            "phrase", "productname", "quote", "replaceable", "subscript", "superscript", "systemitem", "trademark",
            "ulink", "userinput", "varname", "xref"
        };

        protected override void AddDefaultRules(XmlParserRules rules)
        {
            rules.TranslateRules.Add(new XmlParserTranslateRule("//programlisting", "no", "yes"));
            rules.TranslateRules.Add(new XmlParserTranslateRule("//screen", "no", "yes"));
            foreach (string element in InlineElements)
            {
                rules.WithinTextRules.Add(new XmlParserWithinTextRule("//" + element, "yes", "yes"));
            }
        }
    }
}
