namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The parser rules of the .NET resource file type: only the values of string resources are
    /// translated; typed resources, headers and comments are not.
    /// </summary>
    public class ResXParserSettings : XmlParserSettings
    {
        protected override void AddDefaultRules(XmlParserRules rules)
        {
            rules.TranslateRules.Add(new XmlParserTranslateRule("/*", "no", "yes"));
            rules.TranslateRules.Add(new XmlParserTranslateRule("/root/data[not(@type) and not(@mimetype)]/value", "yes", "yes"));
        }
    }
}
