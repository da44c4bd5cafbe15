using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A paragraph or character style range of a story: its attributes, in their order, and its Properties element,
    /// from which its start tag is written again, with attributes changed where a translation asks for it.
    /// </summary>
    public abstract class AStyleRange : AItemContainer
    {
        private static readonly Regex AppliedFont = new Regex("(<" + IdmlConstants.ELEMENT_APPLIED_FONT + "[^>]*>)([^<]*)(</" + IdmlConstants.ELEMENT_APPLIED_FONT + ">)");

        private readonly List<KeyValuePair<string, string>> _attributes = new List<KeyValuePair<string, string>>();

        protected AStyleRange(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public IList<KeyValuePair<string, string>> Attributes => _attributes;

        /// <summary>The range's Properties element, or null.</summary>
        public string PropertiesXml { get; set; }

        /// <summary>The name of the style the range applies, as its attribute names it.</summary>
        protected abstract string AppliedStyleAttribute { get; }

        public string AppliedStyle => GetAttributeValue(AppliedStyleAttribute);

        /// <summary>
        /// The applied style's name as a user reads it: "ParagraphStyle/$ID/NormalParagraphStyle" gives
        /// "NormalParagraphStyle", "CharacterStyle/Bold%3a Red" gives "Bold: Red".
        /// </summary>
        public string StyleDisplayName => FilterUtil.GetStyleDisplayName(AppliedStyle);

        public override void SetAttribute(XPathNavigator curNav)
        {
            base.SetAttribute(curNav);
            _attributes.Clear();
            var attributes = curNav.Clone();
            if (attributes.MoveToFirstAttribute())
            {
                do
                {
                    _attributes.Add(new KeyValuePair<string, string>(attributes.Name, _deduplicator.Deduplicate(attributes.Value)));
                }
                while (attributes.MoveToNextAttribute());
            }
            var properties = curNav.SelectSingleNode("Properties");
            PropertiesXml = properties == null ? null : _deduplicator.Deduplicate(XPathProcessor.GetOuterXml(properties));
        }

        /// <summary>
        /// What the range applies, its attributes and Properties element, as one text: ranges with equal keys format
        /// their text alike.
        /// </summary>
        public string FormattingKey
        {
            get
            {
                var key = new StringBuilder();
                foreach (var attribute in _attributes)
                {
                    key.Append(attribute.Key).Append('=').Append(attribute.Value).Append('\n');
                }
                return key.Append(PropertiesXml).ToString();
            }
        }

        public bool HasSameFormatting(AStyleRange other)
        {
            return other != null && (ReferenceEquals(this, other) || ElementName == other.ElementName && FormattingKey == other.FormattingKey);
        }

        public string GetAttributeValue(string name)
        {
            foreach (var attribute in _attributes)
            {
                if (attribute.Key == name)
                {
                    return attribute.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// The range's start tag with its Properties element. The attributes of <paramref name="overrides"/> take the
        /// place of the range's own (or are added); with <paramref name="targetSettings"/>, the language the range
        /// applies becomes the target language where it is the source language, and its font the font the font
        /// mapping gives the target language.
        /// </summary>
        public string GetStartTag(IDictionary<string, string> overrides, SettingsCollection targetSettings)
        {
            var tag = new StringBuilder();
            tag.Append('<').Append(ElementName);
            var written = new HashSet<string>(StringComparer.Ordinal);
            foreach (var attribute in _attributes)
            {
                string value;
                if (overrides == null || !overrides.TryGetValue(attribute.Key, out value))
                {
                    value = attribute.Value;
                }
                if (targetSettings != null && attribute.Key == IdmlConstants.ATTRIB_APPLIEDLANGUAGE)
                {
                    value = LanguageMappingUtil.GetLanguageInIDMLFormat(value, targetSettings);
                }
                AppendAttribute(tag, attribute.Key, value);
                written.Add(attribute.Key);
            }
            if (overrides != null)
            {
                foreach (var attribute in overrides)
                {
                    if (!written.Contains(attribute.Key))
                    {
                        AppendAttribute(tag, attribute.Key, attribute.Value);
                    }
                }
            }
            tag.Append('>');
            if (PropertiesXml != null)
            {
                tag.Append(targetSettings == null ? PropertiesXml : AppliedFont.Replace(PropertiesXml, match =>
                    match.Groups[1].Value + MappedFont(targetSettings, match.Groups[2].Value) + match.Groups[3].Value));
            }
            return tag.ToString();
        }

        public string GetEndTag()
        {
            return "</" + ElementName + ">";
        }

        /// <summary>
        /// Writes the range as it was read: its start tag, its items, its end tag.
        /// </summary>
        public override void GetXML(IVisitable resource, StreamWriter writer)
        {
            writer.Write(GetStartTag(null, null));
            GetChildXML(resource, writer);
            writer.Write(GetEndTag());
        }

        /// <summary>
        /// The font the font mapping gives the target language in place of the font (its XML text), else the font.
        /// </summary>
        private static string MappedFont(SettingsCollection targetSettings, string font)
        {
            var mapped = targetSettings.FontMapping.GetMappedFont(FilterUtil.ConvertXMLEntityToCharacter(font));
            return mapped == null ? font : XPathProcessor.EscapeText(mapped);
        }

        private static void AppendAttribute(StringBuilder tag, string name, string value)
        {
            tag.Append(' ').Append(name).Append("=\"").Append(XPathProcessor.EscapeAttribute(value ?? string.Empty)).Append('"');
        }
    }
}
