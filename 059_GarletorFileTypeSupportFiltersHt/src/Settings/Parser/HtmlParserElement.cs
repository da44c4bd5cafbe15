using Garletor.FileTypeSupport.Framework.Core.Settings;
using Newtonsoft.Json.Linq;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.Parser
{
    /// <summary>
    /// A parser rule: how the elements of one name (that meet its condition) are extracted, as
    /// structure that starts a paragraph or as inline tags, and whether their content is translated.
    /// </summary>
    public class HtmlParserElement
    {
        public string Name { get; set; }

        public RuleTagType TagType { get; set; }

        public ContentProtection ContentProtection { get; set; } = ContentProtection.InheritFromParent;

        public ConditionExpression ConditionExpression { get; set; } = new ConditionExpression(string.Empty);

        /// <summary>
        /// The formatting an inline element gives its text (for example bold for "b").
        /// </summary>
        public FormattingGroupSettings Formatting { get; set; } = new FormattingGroupSettings();

        public JObject ToJObject()
        {
            return new JObject
            {
                { "Name", Name },
                { "TagType", TagType.ToString() },
                { "ContentProtection", ContentProtection.ToString() },
                { "Condition", ConditionExpression.ConditionPath },
                { "Formatting", Formatting.ToJObject() }
            };
        }

        public static HtmlParserElement FromJObject(JObject jObject)
        {
            return new HtmlParserElement
            {
                Name = jObject.Value<string>("Name"),
                TagType = (RuleTagType)System.Enum.Parse(typeof(RuleTagType), jObject.Value<string>("TagType")),
                ContentProtection = (ContentProtection)System.Enum.Parse(typeof(ContentProtection), jObject.Value<string>("ContentProtection")),
                ConditionExpression = new ConditionExpression(jObject.Value<string>("Condition")),
                Formatting = FormattingGroupSettingsHelpers.FromJObject(jObject["Formatting"] as JObject)
            };
        }
    }
}
