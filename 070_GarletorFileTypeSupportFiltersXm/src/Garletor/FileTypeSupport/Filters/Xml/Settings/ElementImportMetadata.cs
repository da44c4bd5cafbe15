/*
 * Holds one element's import metadata as a settings class. The values are strings, and IsInline
 * defaults to "no". The default constructor and ResetToDefaults set the same values that Read
 * falls back to and Save passes as defaults. Equality covers every field, while the hash uses only
 * Name.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
	/// <summary>
	/// What an import learnt about one element: its local name, whether it stood within text
	/// ("yes"/"no"), whether it held text, and its attribute names.
	/// </summary>
	public class ElementImportMetadata : ISettingsClass
	{
		private const string SettingName = "Name";
		private const string SettingIsInline = "IsInline";
		private const string SettingHasText = "HasText";
		private const string SettingAttributeNames = "Attributes";

		public ElementImportMetadata()
		{
			ResetToDefaults();
		}

		/// <summary>
		/// Unlike the default constructor, this one sets no defaults for the string fields. Only
		/// AttributeNames is forced to a fresh empty list.
		/// </summary>
		public ElementImportMetadata(string name, string isInline, string hasText)
		{
			Name = name;
			IsInline = isInline;
			HasText = hasText;
			AttributeNames = new List<string>();
		}

		public string Name { get; set; }

		public string IsInline { get; set; }

		public string HasText { get; set; }

		public List<string> AttributeNames { get; set; }

		public void ResetToDefaults()
		{
			Name = string.Empty;
			IsInline = "no";
			HasText = string.Empty;
			AttributeNames = new List<string>();
		}

		/// <summary>
		/// Each missing key falls back to the same value ResetToDefaults sets. A read into a reset
		/// object and a read into a fresh one therefore end up alike.
		/// </summary>
		public void Read(IValueGetter valueGetter)
		{
			Name = valueGetter.GetValue(SettingName, string.Empty);
			IsInline = valueGetter.GetValue(SettingIsInline, "no");
			HasText = valueGetter.GetValue(SettingHasText, string.Empty);
			AttributeNames = valueGetter.GetStringList(SettingAttributeNames, new List<string>());
		}

		/// <summary>
		/// Each value is handed over with the same default that Read uses for its key.
		/// </summary>
		public void Save(IValueProcessor valueProcessor)
		{
			valueProcessor.Process(SettingName, Name, string.Empty);
			valueProcessor.Process(SettingIsInline, IsInline, "no");
			valueProcessor.Process(SettingHasText, HasText, string.Empty);
			valueProcessor.Process(SettingAttributeNames, AttributeNames, new List<string>());
		}

		/// <summary>
		/// Attribute names are compared in order: ["id","lang"] and ["lang","id"] are not equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is ElementImportMetadata other && other.Name == Name && other.IsInline == IsInline && other.HasText == HasText
				&& other.AttributeNames.SequenceEqual(AttributeNames);
		}

		/// <summary>
		/// Only Name is hashed. Objects that are equal share a Name, so they also share a hash.
		/// </summary>
		public override int GetHashCode()
		{
			return Name?.GetHashCode() ?? 0;
		}
	}
}
