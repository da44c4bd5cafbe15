/*
 * Builds the default rule list from three fixed tables and stores the whole list as one JSON array
 * string under a single key. The defaults come in order: plain structure rules, then protected
 * structure rules, then inline rules, with a formatting item for the inline names that have one.
 * Loading resets and, when a non-empty string is stored, replaces the list wholesale with the
 * parsed rules. Saving serializes the list and passes the serialized defaults of a fresh instance
 * as the default value to compare against.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.Parser
{
    /// <summary>
    /// The parser rules of the HTML file type: which elements are structure, which are inline tags,
    /// and which hold content that is not translated. Elements without a rule are inline.
    /// </summary>
    public class HtmlParserSettings : FileTypeSettingsBase
    {
        private const string SettingElements = "HtmlParserElements";

        private static readonly string[] StructureElements =
        {
            "html", "head", "body", "title", "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "ul", "ol", "li", "dl", "dt", "dd",
            "table", "thead", "tbody", "tfoot", "tr", "td", "th", "caption", "blockquote", "pre", "section", "article",
            "header", "footer", "nav", "aside", "main", "figure", "figcaption", "form", "fieldset", "legend", "select",
            "option", "textarea", "address", "hr"
        };

        /// <summary>
        /// These become structure rules whose content protection is Protected instead of the
        /// InheritFromParent default.
        /// </summary>
        private static readonly string[] ProtectedElements = { "script", "style", "noscript", "template" };

        /// <summary>
        /// Each value is a formatting key and its value, so "b" gets Bold = True and "sup" gets
        /// TextPosition = Superscript. A null value makes an inline rule with no formatting.
        /// </summary>
        private static readonly Dictionary<string, string[]> InlineElements = new Dictionary<string, string[]>
        {
            ["b"] = new[] { "Bold", "True" },
            ["strong"] = new[] { "Bold", "True" },
            ["i"] = new[] { "Italic", "True" },
            ["em"] = new[] { "Italic", "True" },
            ["u"] = new[] { "Underline", "True" },
            ["sub"] = new[] { "TextPosition", "Subscript" },
            ["sup"] = new[] { "TextPosition", "Superscript" },
            ["a"] = null, ["span"] = null, ["small"] = null, ["code"] = null, ["abbr"] = null, ["q"] = null, ["cite"] = null,
            ["br"] = null, ["img"] = null
        };

        public HtmlParserSettings()
        {
            ResetToDefaults();
        }

        public string FileTypeDefinitionId { get; set; }

        public List<HtmlParserElement> Elements { get; private set; }

        public override void ResetToDefaults()
        {
            Elements = StructureElements.Select(name => new HtmlParserElement { Name = name, TagType = RuleTagType.Structure })
                .Concat(ProtectedElements.Select(name => new HtmlParserElement { Name = name, TagType = RuleTagType.Structure, ContentProtection = ContentProtection.Protected }))
                .Concat(InlineElements.Select(pair =>
                {
                    var element = new HtmlParserElement { Name = pair.Key, TagType = RuleTagType.Inline };
                    if (pair.Value != null)
                    {
                        // Index 0 is the formatting key and index 1 is its value.
                        element.Formatting.FormattingItems.Add(pair.Value[0], pair.Value[1]);
                    }
                    return element;
                }))
                .ToList();
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            ResetToDefaults();
            var elements = GetSettingFromSettingsGroup(settingsBundle.GetSettingsGroup(fileTypeConfigurationId), SettingElements, string.Empty);
            // An empty string, which is also what a missing key yields, keeps the default rules.
            if (elements.Length > 0)
            {
                // OfType drops array items that are not objects. The stored rules replace the
                // defaults entirely and are not merged with them.
                Elements = JArray.Parse(elements).OfType<JObject>().Select(HtmlParserElement.FromJObject).ToList();
            }
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var elements = new JArray(Elements.Select(element => element.ToJObject())).ToString(Formatting.None);
            // The defaults are serialized in the same way, without indentation, so the two strings
            // can be compared. A fresh instance is used because its constructor resets to
            // defaults.
            var defaults = new JArray(new HtmlParserSettings().Elements.Select(element => element.ToJObject())).ToString(Formatting.None);
            UpdateSettingInSettingsGroup(settingsBundle.GetSettingsGroup(fileTypeConfigurationId), SettingElements, elements, defaults);
        }
    }
}
