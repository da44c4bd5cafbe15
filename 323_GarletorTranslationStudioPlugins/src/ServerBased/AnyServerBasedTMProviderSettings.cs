/*
 * Holds the options for a server-based translation memory wrapper and converts them to and from
 * XML text. Deserialize rebuilds settings from a stored state string and falls back to defaults
 * when the string is null, while Serialize writes the current values out. GetDisplayString turns
 * the chosen language-pair usage into text for display.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Garletor.LanguagePlatform.Core;

namespace Garletor.TranslationStudio.Plugins.AnyTM.ServerBased
{
	public class AnyServerBasedTMProviderSettings
	{
		public AnyServerBasedTMProviderSettings()
		{
			// New settings use compatible language pairs only and keep searching after results are
			// found. LanguagePairs stays null until specific pairs are assigned.
			LanguagePairUsage = ServerBasedTMLanguagePairUsage.OnlyCompatibleLanguagePairs;
			StopSearchingWhenResultsFound = false;
		}

		public static AnyServerBasedTMProviderSettings Deserialize(string translationProviderState)
		{
			if (translationProviderState != null)
			{
				var serializer = new XmlSerializer(typeof(AnyServerBasedTMProviderSettings));
				return (AnyServerBasedTMProviderSettings)serializer.Deserialize(
					new StringReader(translationProviderState));
			}
			return new AnyServerBasedTMProviderSettings();
		}

		public string Serialize()
		{
			var serializer = new XmlSerializer(typeof(AnyServerBasedTMProviderSettings));
			using (var writer = new StringWriter())
			{
				serializer.Serialize(writer, this);
				writer.Flush();
				return writer.ToString();
			}
		}

		public ServerBasedTMLanguagePairUsage LanguagePairUsage { get; set; }

		public bool StopSearchingWhenResultsFound { get; set; }

		public List<LanguagePair> LanguagePairs { get; set; }

		public string GetDisplayString()
		{
			switch (LanguagePairUsage)
			{
				case ServerBasedTMLanguagePairUsage.OnlyCompatibleLanguagePairs:
					return StringResources.CompatibleLanguagePairs;
				case ServerBasedTMLanguagePairUsage.AllLanguagePairs:
					return StringResources.AllLanguagePairs;
				case ServerBasedTMLanguagePairUsage.SpecificLanguagePairs:
                    var languagePairsDisplay = new StringBuilder();
					// Example: the pairs en-US/de-DE and fr-FR/it-IT give "en-US->de-DE,
					// fr-FR->it-IT". The comma separator is left out after the last pair.
					for (int i = 0; i < LanguagePairs.Count; i++)
					{
						var languagePair = LanguagePairs[i];
						languagePairsDisplay.Append(languagePair.SourceCultureName);
						languagePairsDisplay.Append("->");
						languagePairsDisplay.Append(languagePair.TargetCultureName);
						if (i < LanguagePairs.Count - 1)
						{
							languagePairsDisplay.Append(", ");
						}
					}
					return languagePairsDisplay.ToString();
				// Any usage value not handled above raises an ArgumentException that names the
				// value.
				default:
					throw new ArgumentException(string.Format(StringResources.UnexpectedValueForServerBasedTMLPUsage,
						LanguagePairUsage));
			}
		}
	}
}
