/*
 * Adds the within-text value to the base rule, stored under its own key, with "yes" as the default
 * in reset, read and save alike.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
	/// <summary>
	/// Says whether the elements the XPath selects stand within text ("yes": inline tags) or
	/// break it ("no": structure).
	/// </summary>
	public class XmlParserWithinTextRule : XmlParserRule
	{
		private const string SettingWithinText = "WithinText";
		public const string DefaultWithinText = "yes";

		public string WithinText { get; set; }

		public override void ResetToDefaults()
		{
			base.ResetToDefaults();
			WithinText = DefaultWithinText;
		}

		public override void Read(IValueGetter valueGetter)
		{
			base.Read(valueGetter);
			WithinText = valueGetter.GetValue(SettingWithinText, DefaultWithinText);
		}

		public override void Save(IValueProcessor valueProcessor)
		{
			base.Save(valueProcessor);
			valueProcessor.Process(SettingWithinText, WithinText, DefaultWithinText);
		}

		public override bool Equals(object obj)
		{
			// The cast cannot fail, because base.Equals is true only for an object of exactly this
			// type, and && stops before the cast otherwise.
			return base.Equals(obj) && ((XmlParserWithinTextRule)obj).WithinText == WithinText;
		}

		public override int GetHashCode()
		{
			// Overridden alongside Equals but kept as the base hash, which agrees for equal rules
			// because they share an XPath.
			return base.GetHashCode();
		}
	}
}
