/*
 * Adds the translate value to the base rule, stored under its own key, with "yes" as the default
 * in reset, read and save alike.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
	/// <summary>
	/// Says whether what the XPath selects is translated: "yes", "no" or "inherit" (from the
	/// enclosing element).
	/// </summary>
	public class XmlParserTranslateRule : XmlParserRule
	{
		private const string SettingTranslate = "Translate";
		public const string DefaultTranslate = "yes";

		public string Translate { get; set; }

		public override void ResetToDefaults()
		{
			base.ResetToDefaults();
			Translate = DefaultTranslate;
		}

		public override void Read(IValueGetter valueGetter)
		{
			base.Read(valueGetter);
			Translate = valueGetter.GetValue(SettingTranslate, DefaultTranslate);
		}

		public override void Save(IValueProcessor valueProcessor)
		{
			base.Save(valueProcessor);
			valueProcessor.Process(SettingTranslate, Translate, DefaultTranslate);
		}

		public override bool Equals(object obj)
		{
			// The cast cannot fail, because base.Equals is true only for an object of exactly this
			// type, and && stops before the cast otherwise.
			return base.Equals(obj) && ((XmlParserTranslateRule)obj).Translate == Translate;
		}

		public override int GetHashCode()
		{
			// Overridden alongside Equals but kept as the base hash; equal rules share an XPath,
			// so their hashes still agree.
			return base.GetHashCode();
		}
	}
}
