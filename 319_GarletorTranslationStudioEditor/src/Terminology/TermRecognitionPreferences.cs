/*
 * Stores the hit list settings as one serialized string in this settings group and converts it to
 * and from an object on each access.
 */
using Garletor.Core.Settings;
using Garletor.MultiTerm.Client.Terminology.UI;

namespace Garletor.TranslationStudio.Editor.Terminology
{
	public class TermRecognitionPreferences : SettingsGroup
	{
		private const string HITLISTSETTINGS_PREFERENCE = "HitListSettings";

		public IHitListSettings HitListSettings
		{
			get
			{
				string xmlData = GetSetting(HITLISTSETTINGS_PREFERENCE, string.Empty);
				// Each read builds a new object, so changes to it are kept only when it is
				// assigned back through the setter.
				IHitListSettings value = new HitListSettings();
				if (!string.IsNullOrEmpty(xmlData))
				{
					value.DeSerialise(xmlData);
				}

				return value;
			}

			set => GetSetting<string>(HITLISTSETTINGS_PREFERENCE).Value = value.Serialise(true);
		}
	}
}
