/*
 * Declares the display settings for the terminology hit list. Each kind of text gets its own font
 * and colour, switches set what is shown, and display fields are held as an XML document. It also
 * covers copying settings, saving and loading them through a user settings bundle under a group
 * name, and turning them into and back from an XML string.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using Garletor.Core.Settings;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.TranslationStudio.Terminology
{
	public interface IHitListSettings
	{
		Font TermFont { get; set; }
		Font TermbaseFont { get; set; }
		Font FieldFont { get; set; }
		Font TranslationFont { get; set; }
		/// <summary>
		/// Has only a getter, unlike the four fonts above it.
		/// </summary>
		Font LargestFont { get; }
		Color TermColor { get; set; }
		Color TermbaseColor { get; set; }
		Color FieldColor { get; set; }
		Color TranslationColor { get; set; }
		bool ExpandFields { get; set; }
		bool ShowPlusMinus { get; set; }
		bool ShowTranslation { get; set; }
		bool ShowTranslationFields { get; set; }
		bool ShowTermFields { get; set; }
		bool ShowTermbase { get; set; }
		bool ShowLanguage { get; set; }
		bool CompactFields { get; set; }

		XmlDocument DisplayFields { get; set; }

		IHitListSettings Clone();
		void Set(IHitListSettings other);

		void StoreToUserSettings();
		void LoadFromUserSettings();
		void LoadDisplayFieldSettings();

		/// <summary>
		/// The flag chooses whether the display fields go into the XML string.
		/// </summary>
		string Serialise(bool includeFields);
		void DeSerialise(string xml);
		void SetUserSettings(ISettingsBundle userSettings);
		string SettingsGroupName { get; set; }

		bool UserSettingsFoundOnDisk { get; set; }

		/// <summary>
		/// Builds settings from a set of termbases, together with a user settings bundle and a
		/// group name.
		/// </summary>
		IHitListSettings CreateFromTermbases(IEnumerable<ITerminologyProvider> termbases, ISettingsBundle userSettings, string settingsGroupName);
	}
}
