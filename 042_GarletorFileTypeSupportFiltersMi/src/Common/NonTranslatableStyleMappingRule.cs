using System;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common
{
	/// <summary>
	/// Presents a rule which defines a mapping between a style and a Garletor tag
	/// </summary>
	public class NonTranslatableStyleMappingRule
	{
		/// <summary>
		/// JSON property names; changing them makes previously saved settings unreadable.
		/// </summary>
		private const string SettingStyleName = "StyleName";
		private const string SettingTagProperty = "TagProperty";

		/// <summary>
		///  Initializes a new instance of the <see cref="NonTranslatableStyleMappingRule"/> class.
		/// </summary>
		public NonTranslatableStyleMappingRule(string styleName, TagProperty tagProperty)
		{
			StyleName = styleName;
			TagProperty = tagProperty;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NonTranslatableStyleMappingRule"/> class.
		/// </summary>
		public NonTranslatableStyleMappingRule()
		{
		}

		/// <summary>
		/// Gets or sets the style name.
		/// </summary>
		public string StyleName { get; set; }

		/// <summary>
		/// Gets or sets the Garletor tag property to which this style is mapped.
		/// </summary>
		[DataMember]
		public TagProperty TagProperty { get; set; }

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents the style name for the rule.
		/// </summary>
		/// <returns> A <see cref="System.String"/> that represents the style name for the rule.</returns>
		public override string ToString()
		{
			return StyleName;
		}

		/// <summary>
		/// Clones the <see cref="NonTranslatableStyleMappingRule"/> object.
		/// </summary>
		/// <returns>A <see cref="NonTranslatableStyleMappingRule"/> that contains the cloned object.</returns>
		public object Clone()
		{
			// Makes a shallow copy; the two fields are a string and an enum.
			return new NonTranslatableStyleMappingRule
			{
				StyleName = StyleName,
				TagProperty = TagProperty
			};
		}

		/// <summary>
		/// The tag property is written by its enum name (format G), which FromObject parses back.
		/// </summary>
		internal JObject ToObject()
		{
			return new JObject
			{
				{ SettingStyleName, StyleName },
				{ SettingTagProperty, TagProperty.ToString("G") }
			};
		}

		/// <summary>
		/// A null object or missing keys give a rule with default values and no exception.
		/// </summary>
		internal static NonTranslatableStyleMappingRule FromObject(JObject jObject)
		{
			NonTranslatableStyleMappingRule rule = new NonTranslatableStyleMappingRule();

			if (jObject == null)
			{
				return rule;
			}

			JToken token;
			if (jObject.TryGetValue(SettingStyleName, out token))
			{
				rule.StyleName = token.Value<string>();
			}

			JToken value;
			if (jObject.TryGetValue(SettingTagProperty, out value))
			{
				// Throws if the stored name is not a TagProperty member; parsing is
				// case-sensitive.
				rule.TagProperty = (TagProperty)Enum.Parse(typeof(TagProperty), value.Value<string>());
			}

			return rule;
		}
	}
}
