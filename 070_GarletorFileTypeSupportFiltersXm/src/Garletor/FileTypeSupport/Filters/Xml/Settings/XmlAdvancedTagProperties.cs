/*
 * Holds length limits and a segment-id XPath for elements, all as strings. The limits can be fixed
 * values or XPaths, and two ...XPathResult properties hold what those XPaths gave. Read and Save
 * cover the five configured values but never the results, which ResetToDefaults sets to null.
 * Clone copies everything, results included. Equals and the hash ignore the results.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
	/// <summary>
	/// Length limits and the segment id of the elements a rule selects. Each value is either given
	/// here or taken from an XPath evaluated on the element (its result is kept in the
	/// ...XPathResult property while parsing).
	/// </summary>
	public class XmlAdvancedTagProperties : ISettingsClass
	{
		private const string SettingMinimumLength = "MinLength";
		private const string SettingMaximumLength = "MaxLength";
		private const string SettingMinimumLengthXPath = "MinLengthXPath";
		private const string SettingMaximumLengthXPath = "MaxLengthXPath";
		private const string SettingSidXPath = "SidXPath";

		public XmlAdvancedTagProperties()
		{
			ResetToDefaults();
		}

		public string MinimumLength { get; set; }

		public string MaximumLength { get; set; }

		public string MinimumLengthXPath { get; set; }

		public string MaximumLengthXPath { get; set; }

		/// <summary>
		/// Not read or saved. Only ResetToDefaults and callers set these results.
		/// </summary>
		public string MinimumLengthXPathResult { get; set; }

		public string MaximumLengthXPathResult { get; set; }

		/// <summary>
		/// An XPath, relative to the element, whose value is the element's segment id.
		/// </summary>
		public string SidXPath { get; set; }

		public void ResetToDefaults()
		{
			MinimumLength = string.Empty;
			MaximumLength = string.Empty;
			MinimumLengthXPath = string.Empty;
			MaximumLengthXPath = string.Empty;
			MinimumLengthXPathResult = null;
			MaximumLengthXPathResult = null;
			SidXPath = string.Empty;
		}

		/// <summary>
		/// The two results are not touched here, so values from earlier parsing survive a Read.
		/// </summary>
		public void Read(IValueGetter valueGetter)
		{
			MinimumLength = valueGetter.GetValue(SettingMinimumLength, string.Empty);
			MaximumLength = valueGetter.GetValue(SettingMaximumLength, string.Empty);
			MinimumLengthXPath = valueGetter.GetValue(SettingMinimumLengthXPath, string.Empty);
			MaximumLengthXPath = valueGetter.GetValue(SettingMaximumLengthXPath, string.Empty);
			SidXPath = valueGetter.GetValue(SettingSidXPath, string.Empty);
		}

		public void Save(IValueProcessor valueProcessor)
		{
			valueProcessor.Process(SettingMinimumLength, MinimumLength, string.Empty);
			valueProcessor.Process(SettingMaximumLength, MaximumLength, string.Empty);
			valueProcessor.Process(SettingMinimumLengthXPath, MinimumLengthXPath, string.Empty);
			valueProcessor.Process(SettingMaximumLengthXPath, MaximumLengthXPath, string.Empty);
			valueProcessor.Process(SettingSidXPath, SidXPath, string.Empty);
		}

		/// <summary>
		/// A shallow copy is enough because every field is a string. The XPath results are copied
		/// along with the rest.
		/// </summary>
		public XmlAdvancedTagProperties Clone()
		{
			return (XmlAdvancedTagProperties)MemberwiseClone();
		}

		/// <summary>
		/// The XPath results are left out, so two objects that differ only in them compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is XmlAdvancedTagProperties other
				&& other.MinimumLength == MinimumLength
				&& other.MaximumLength == MaximumLength
				&& other.MinimumLengthXPath == MinimumLengthXPath
				&& other.MaximumLengthXPath == MaximumLengthXPath
				&& other.SidXPath == SidXPath;
		}

		public override int GetHashCode()
		{
			// Only the two limits are hashed. Equal objects share those, so they also share a
			// hash.
			return (MinimumLength + MaximumLength).GetHashCode();
		}
	}
}
