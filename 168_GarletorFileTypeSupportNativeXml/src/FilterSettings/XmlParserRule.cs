using System.Collections.Generic;
using System.Xml;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// One parser rule: an XPath selector and what the parser does with the nodes it selects.
    /// The parser fills MatchingNodes once a parse, so it can test nodes by reference.
    /// </summary>
    public class XmlParserRule
    {
        public XmlParserRule(string xpathSelector, string isActive)
        {
            XPathSelector = xpathSelector;
            IsActive = isActive;
            WhitespaceSetting = "InheritFromParent";
        }

        public string XPathSelector { get; set; }

        /// <summary>"yes" or "no".</summary>
        public string IsActive { get; set; }

        public Dictionary<XmlNode, XmlNode> MatchingNodes { get; } = new Dictionary<XmlNode, XmlNode>();

        public XmlContextProperties XmlContextProperties { get; set; }

        public IFormattingGroup TagPairFormatting { get; set; }

        /// <summary>The tag pair formatting as settings keep it (formatting item names with their values).</summary>
        public FormattingGroupSettings TagPairFormattingSettings { get; set; }

        public XmlParserRuleAdvancedTagProperties AdvancedTagProperties { get; set; }

        /// <summary>"InheritFromParent", "Preserve" or "Normalize".</summary>
        public string WhitespaceSetting { get; set; }
    }
}
