/*
 * Pairs a style name with a TagProperty and converts the pair to and from a JSON object keyed by
 * "StyleName" and "TagProperty". FromJObject sets only the keys it finds, so a null or empty
 * object yields a rule with a null StyleName and the default TagProperty. ToJObject writes the
 * enum by name ("g" format), which Enum.Parse reads back.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Garletor.FileTypeSupport.Filters.Odf.Settings
{
	public class NonTranslatableStyleMappingRule
	{
		private const string StyleNameJsonSettingKey = "StyleName";
		private const string TagPropertyJsonSettingKey = "TagProperty";

		public NonTranslatableStyleMappingRule() {}

	    public NonTranslatableStyleMappingRule(string styleName, TagProperty tagProperty)
	    {
	        StyleName = styleName;
	        TagProperty = tagProperty;
	    }

	    public string StyleName { get; set; }

		public TagProperty TagProperty { get; set; }

		public override string ToString()
		{
			return StyleName;
		}

		internal static NonTranslatableStyleMappingRule FromJObject(JObject jObject)
		{
			var rule = new NonTranslatableStyleMappingRule();

			if (jObject == null)
			{
				return rule;
			}

			if (jObject.TryGetValue(StyleNameJsonSettingKey, out var styleNameToken))
			{
				rule.StyleName = styleNameToken.Value<string>();
			}

			if (jObject.TryGetValue(TagPropertyJsonSettingKey, out var tagPropertyToken))
			{
				// The token text must be a TagProperty member name (matched case-sensitively) or a
				// numeric value; anything else makes Enum.Parse throw instead of leaving the
				// default.
				rule.TagProperty = (TagProperty)Enum.Parse(typeof(TagProperty), tagPropertyToken.Value<string>());
			}

			return rule;
		}

		internal JObject ToJObject()
		{
			return new JObject
			{
				{ StyleNameJsonSettingKey, StyleName },
				{ TagPropertyJsonSettingKey, TagProperty.ToString("g") }
			};
		}
	}
}
