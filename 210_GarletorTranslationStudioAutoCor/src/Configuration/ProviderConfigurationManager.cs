/*
 * Reads and writes the autocorrect configuration for one target language. It uses an XML file in
 * the user's app-data "AutoCorrectDictionaries" folder, named after the resolved culture. When
 * defaults are requested, or the file is missing or unreadable, Load builds a fresh configuration
 * from the settings management values for that language. SaveAsString and LoadState do the same
 * XML round trip through a string. A state string that fails to parse falls back to Load(false).
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.TranslationStudio.AutoCorrect.Configuration.Model;
using Garletor.TranslationStudio.AutoCorrect.SettingsManagement;
using Garletor.Versioning;

namespace Garletor.TranslationStudio.AutoCorrect.Configuration
{
	internal class ProviderConfigurationManager : IProviderConfigurationManager
	{
		private readonly IAutoCorrectSettingsManagement _settingsManagement;
		private const string AUTO_CORRECT_FILE_EXT = "autoCorrect";

		public ProviderConfigurationManager(CultureInfo targetLanguageCulture, IAutoCorrectSettingsManagement settingsManagement)
		{
			_settingsManagement = settingsManagement;
			TargetLanguage = targetLanguageCulture;
		}

		/// <summary>
		/// Set once in the constructor. It is used to resolve the stable culture and to fill the
		/// language fields of a freshly built configuration.
		/// </summary>
		private CultureInfo TargetLanguage { get; }


		#region IProviderConfigurationManager

		public ProviderConfiguration Load(bool loadDefaults)
		{
			// Blocks on the async registry lookup to get a stable culture. That culture drives the
			// file name and the settings lookup, while a new config records TargetLanguage's own
			// LCID and Name, so the two can differ.
			var targetLanguage = LegacyAsyncHelpers.WrapAsyncCode(() => LanguageRegistryApi.Instance.CultureMetadataManager
				.GetStableCultureInfoAsync(TargetLanguage.Name));

			ProviderConfiguration config = null;
			var fileName = GetUserAutoCorrectDictionaryPath(targetLanguage);

			// With loadDefaults true the saved file is ignored entirely and the configuration is
			// always rebuilt from settings.
			if (!loadDefaults)
			{
				if (File.Exists(fileName))
				{
					// Any failure while opening or deserializing, or a root that is not a
					// ProviderConfiguration, leaves config null so the defaults below are used.
					try
					{
						var ser = new XmlSerializer(typeof(ProviderConfiguration));
						using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
						{
							config = ser.Deserialize(fs) as ProviderConfiguration;
						}
					}
					catch
					{
						config = null;
					}
				}
			}

			if (config == null)
			{
				config = new ProviderConfiguration
				{
					TargetLanguageCode = TargetLanguage.LCID,
					TargetLanguageName = TargetLanguage.Name
				};

				// Values come from settings management for the resolved culture, not from any
				// file.
				var autoCorrectSettings = _settingsManagement.GetSettingsForLanguage(targetLanguage);

				// Null collections become empty lists. Dictionary pairs map Key to Source and
				// Value to Target. FirstLetterExceptions feeds SentenceCapsExceptions.
				config.AutoCorrectSettings = new Configuration.Model.AutoCorrectSettings
				{
					CorrectTwoInitialCaps = autoCorrectSettings.CorrectTwoInitialCaps,
					CorrectSentenceCaps = autoCorrectSettings.CorrectSentenceCaps,
					CorrectCapsLock = autoCorrectSettings.CorrectCapsLock,
					AutoCorrectEntries = autoCorrectSettings.AutoCorrectEntries != null
						? autoCorrectSettings.AutoCorrectEntries.Select(kvp =>
							new AutoCorrectEntry { Source = kvp.Key, Target = kvp.Value }).ToList()
						: new List<AutoCorrectEntry>(),
					ReplaceTextAsYouType = autoCorrectSettings.ReplaceTextAsYouType,
					ReplaceEmoji = autoCorrectSettings.ReplaceEmoji,
					TwoInitialCapsExceptions = autoCorrectSettings.TwoInitialCapsExceptions != null
						? autoCorrectSettings.TwoInitialCapsExceptions.ToList()
						: new List<string>(),
					SentenceCapsExceptions = autoCorrectSettings.FirstLetterExceptions != null
						? autoCorrectSettings.FirstLetterExceptions.ToList()
						: new List<string>(),
					OtherExceptions = autoCorrectSettings.OtherExceptions != null
						? autoCorrectSettings.OtherExceptions.ToList()
						: new List<string>()
				};

				config.AutoFormatSettings = new AutoFormatSettings
				{
					ReplaceQuotes = autoCorrectSettings.AutoFormatReplaceQuotes
				};
			}

			return config;
		}

		public void Save(ProviderConfiguration providerConfiguration)
		{
			// The path comes from the configuration's own TargetLanguageName, so a configuration
			// is saved under its language, not necessarily this manager's.
			var targetLanguage = LegacyAsyncHelpers.WrapAsyncCode(() => LanguageRegistryApi.Instance.CultureMetadataManager
				.GetStableCultureInfoAsync(providerConfiguration.TargetLanguageName));
			var fileName = GetUserAutoCorrectDictionaryPath(targetLanguage);
			var ser = new XmlSerializer(typeof(ProviderConfiguration));

			// FileMode.Create overwrites any existing file, and FileShare.None blocks other access
			// while writing.
			using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
			using (var writer = new XmlTextWriter(fs, Encoding.UTF8))
			{
				ser.Serialize(writer, providerConfiguration);
			}
		}

		#endregion

		#region Custom

	    /// <summary>
	    /// StringWriter reports UTF-16, so the XML declaration in the returned string names utf-16.
	    /// </summary>
	    public string SaveAsString(ProviderConfiguration configuration)
	    {
	        var ser = new XmlSerializer(typeof(ProviderConfiguration));
	        using (var memStream = new StringWriter())
	        {
	            ser.Serialize(memStream, configuration);
	            return memStream.GetStringBuilder().ToString();
	        }
	    }

	    public ProviderConfiguration LoadState(string providerState)
	    {
	        // Empty state returns null rather than falling back to the file.
	        if (string.IsNullOrEmpty(providerState))
	        {
	            return null;
	        }

	        var ser = new XmlSerializer(typeof(ProviderConfiguration));
	        try
	        {
	            using (var reader = new StringReader(providerState))
	            {
	                return ser.Deserialize(reader) as ProviderConfiguration;
	            }
	        }
	        catch
	        {
                // if state failed deserialize, just load user file safely
                return Load(false);
            }
	    }

        /// <summary>
        /// Creates the folder when absent. For example, culture "de-DE" with LCID 1031 gives
        /// "de-DE-1031.autoCorrect".
        /// </summary>
        private static string GetUserAutoCorrectDictionaryPath(CultureInfo culture)
		{
			var fileName = Path.Combine($"{VersionedPaths.UserAppDataPath}", "AutoCorrectDictionaries");
			if (!Directory.Exists(fileName))
			{
				Directory.CreateDirectory(fileName);
			}
			fileName = Path.Combine($"{fileName}", $"{culture.Name}-{culture.LCID}.{AUTO_CORRECT_FILE_EXT}");
			return fileName;
		}
		#endregion
	}
}
