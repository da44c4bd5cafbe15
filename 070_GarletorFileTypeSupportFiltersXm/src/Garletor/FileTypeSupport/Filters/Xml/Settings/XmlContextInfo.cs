/*
 * Describes one context of a rule: its type, whether it is standard, its display name, code,
 * colour and description, a description XPath, a purpose name and formatting. ResetToDefaults and
 * Read give each value the same fallback that Save passes as its default; DisplayColor uses
 * "#FFFFFF". DescriptionXPathResult is never read or saved. Formatting is saved only when it holds
 * items. Equality leaves out both DescriptionXPathResult and Formatting, and the hash uses
 * ContextType alone.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
	/// <summary>
	/// One context of a rule. A standard context takes its name and look from the framework; a
	/// custom one from the values here. DescriptionXPath, when set, is evaluated on the element
	/// and its result (DescriptionXPathResult) becomes the description.
	/// </summary>
	public class XmlContextInfo : ISettingsClass
	{
		private const string SettingContextType = "Type";
		private const string SettingIsStandardContext = "Standard";
		private const string SettingDisplayName = "Name";
		private const string SettingDisplayCode = "Code";
		private const string SettingDisplayColor = "Color";
		private const string SettingDescription = "Description";
		private const string SettingDescriptionXPath = "DescriptionXPath";
		private const string SettingContextPurpose = "Purpose";
		private const string SettingFormatting = "Formatting";
		/// <summary>
		/// The colour that reset, Read and Save all treat as the default.
		/// </summary>
		private const string DefaultDisplayColor = "#FFFFFF";

		public XmlContextInfo()
		{
			ResetToDefaults();
		}

		public string ContextType { get; set; }

		public bool IsStandardContext { get; set; }

		public string DisplayName { get; set; }

		public string DisplayCode { get; set; }

		/// <summary>
		/// A colour name or "#RRGGBB".
		/// </summary>
		public string DisplayColor { get; set; }

		public string Description { get; set; }

		public string DescriptionXPath { get; set; }

		/// <summary>
		/// What DescriptionXPath gave for the element being parsed; not kept in settings.
		/// </summary>
		public string DescriptionXPathResult { get; set; }

		/// <summary>
		/// The name of a ContextPurpose value, or empty.
		/// </summary>
		public string ContextPurpose { get; set; }

		public FormattingGroupSettings Formatting { get; set; }

		/// <summary>
		/// The context type the paragraph's context gets.
		/// </summary>
		public string GetContextType()
		{
			// An empty or null ContextType falls back to DisplayName. For example, ContextType ""
			// with DisplayName "Note" gives "Note", while ContextType "Title" gives "Title".
			return string.IsNullOrEmpty(ContextType) ? DisplayName : ContextType;
		}

		public XmlContextInfo Clone()
		{
			// The copy is shallow, so the clone and the original share one Formatting object.
			return (XmlContextInfo)MemberwiseClone();
		}

		public void ResetToDefaults()
		{
			ContextType = string.Empty;
			IsStandardContext = false;
			DisplayName = string.Empty;
			DisplayCode = string.Empty;
			DisplayColor = DefaultDisplayColor;
			Description = string.Empty;
			DescriptionXPath = string.Empty;
			DescriptionXPathResult = null;
			ContextPurpose = string.Empty;
			Formatting = new FormattingGroupSettings();
		}

		/// <summary>
		/// DescriptionXPathResult is not set here, so a Read keeps whatever result was last stored.
		/// </summary>
		public void Read(IValueGetter valueGetter)
		{
			ContextType = valueGetter.GetValue(SettingContextType, string.Empty);
			IsStandardContext = valueGetter.GetValue(SettingIsStandardContext, false);
			DisplayName = valueGetter.GetValue(SettingDisplayName, string.Empty);
			DisplayCode = valueGetter.GetValue(SettingDisplayCode, string.Empty);
			DisplayColor = valueGetter.GetValue(SettingDisplayColor, DefaultDisplayColor);
			Description = valueGetter.GetValue(SettingDescription, string.Empty);
			DescriptionXPath = valueGetter.GetValue(SettingDescriptionXPath, string.Empty);
			ContextPurpose = valueGetter.GetValue(SettingContextPurpose, string.Empty);
			// An absent key yields a new, empty FormattingGroupSettings rather than null.
			Formatting = valueGetter.GetValue(SettingFormatting, new FormattingGroupSettings());
		}

		public void Save(IValueProcessor valueProcessor)
		{
			valueProcessor.Process(SettingContextType, ContextType, string.Empty);
			valueProcessor.Process(SettingIsStandardContext, IsStandardContext, false);
			valueProcessor.Process(SettingDisplayName, DisplayName, string.Empty);
			valueProcessor.Process(SettingDisplayCode, DisplayCode, string.Empty);
			valueProcessor.Process(SettingDisplayColor, DisplayColor, DefaultDisplayColor);
			valueProcessor.Process(SettingDescription, Description, string.Empty);
			valueProcessor.Process(SettingDescriptionXPath, DescriptionXPath, string.Empty);
			valueProcessor.Process(SettingContextPurpose, ContextPurpose, string.Empty);
			// Null or item-less formatting is not written. Read then supplies an empty group.
			if (Formatting != null && Formatting.FormattingItems.Count > 0)
			{
				valueProcessor.Process(SettingFormatting, Formatting, null);
			}
		}

		/// <summary>
		/// Formatting and DescriptionXPathResult are not compared. Objects that differ only in
		/// those are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is XmlContextInfo other
				&& other.ContextType == ContextType
				&& other.IsStandardContext == IsStandardContext
				&& other.DisplayName == DisplayName
				&& other.DisplayCode == DisplayCode
				&& other.DisplayColor == DisplayColor
				&& other.Description == Description
				&& other.DescriptionXPath == DescriptionXPath
				&& other.ContextPurpose == ContextPurpose;
		}

		public override int GetHashCode()
		{
			// Only ContextType is hashed. Equal objects share it, so they share a hash, and a null
			// ContextType gives 0.
			return ContextType?.GetHashCode() ?? 0;
		}
	}
}
