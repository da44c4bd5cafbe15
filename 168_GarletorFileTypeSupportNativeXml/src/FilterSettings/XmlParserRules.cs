using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The translate and within-text rules of a parser; later rules take precedence.
    /// </summary>
    public class XmlParserRules
    {
        public List<XmlParserTranslateRule> TranslateRules { get; } = new List<XmlParserTranslateRule>();

        public List<XmlParserWithinTextRule> WithinTextRules { get; } = new List<XmlParserWithinTextRule>();
    }
}
