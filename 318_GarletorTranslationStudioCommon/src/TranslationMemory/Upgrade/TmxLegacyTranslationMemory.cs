using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.IO.Streams;
using Garletor.LanguagePlatform.IO.TMX;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Common.TranslationMemory.Upgrade
{
	/// <summary>
	/// A TMX file taken as a legacy translation memory: its language directions are those from the header's source
	/// language to each other language its units are in, each with the count of units that have both; its fields
	/// are those the header declares. The file is read when the setup is first asked for.
	/// </summary>
	public class TmxLegacyTranslationMemory : ITmxLegacyTranslationMemory
	{
		private ILegacyTranslationMemorySetup _setup;

		public TmxLegacyTranslationMemory(string filePath)
		{
			FilePath = filePath ?? throw new ArgumentNullException(nameof(filePath));
		}

		public string FilePath { get; }

		public ILegacyTranslationMemorySetup Setup => _setup ?? (_setup = ReadSetup());

		private ILegacyTranslationMemorySetup ReadSetup()
		{
			TMXStartOfInputEvent header;
			var context = new TUStreamContext(CultureInfo.InvariantCulture, CultureInfo.InvariantCulture);
			using (var reader = new TMXReader(FilePath, new TMXReaderSettings(context, false, false, true)))
			{
				header = (TMXStartOfInputEvent)reader.Read();
			}

			var counts = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
			using (XmlReader xml = XmlReader.Create(FilePath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
			{
				var languages = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
				while (xml.Read())
				{
					if (xml.NodeType == XmlNodeType.Element && xml.LocalName == "tu")
					{
						languages.Clear();
					}
					else if (xml.NodeType == XmlNodeType.Element && xml.LocalName == "tuv")
					{
						string language = xml.GetAttribute("xml:lang") ?? xml.GetAttribute("lang");
						if (!string.IsNullOrEmpty(language))
						{
							languages.Add(language);
						}
					}
					else if (xml.NodeType == XmlNodeType.EndElement && xml.LocalName == "tu" && languages.Contains(header.SourceLanguage ?? string.Empty))
					{
						foreach (string language in languages.Where(l => !string.Equals(l, header.SourceLanguage, StringComparison.OrdinalIgnoreCase)))
						{
							counts.TryGetValue(language, out int count);
							counts[language] = count + 1;
						}
					}
				}
			}

			return new TmxSetup
			{
				Name = Path.GetFileNameWithoutExtension(FilePath),
				Description = string.Empty,
				Fields = header.Fields ?? new FieldDefinitions(),
				LanguageDirections = counts.Select(pair => (ILegacyLanguageDirectionData)new LegacyLanguagePair(header.SourceLanguage, pair.Key)
				{
					TranslationUnitCount = pair.Value
				}).ToArray()
			};
		}

		private class TmxSetup : ILegacyTranslationMemorySetup
		{
			public string Name { get; set; }

			public string Description { get; set; }

			public string Copyright { get; set; }

			public ILegacyLanguageDirectionData[] LanguageDirections { get; set; }

			public FieldDefinitions Fields { get; set; }

			public int TotalTranslationUnitCount => LanguageDirections.Sum(d => d.TranslationUnitCount);

			/// <summary>
			/// A TMX file keeps no recognizer or word count settings: those of a new memory.
			/// </summary>
			public BuiltinRecognizers Recognizers => BuiltinRecognizers.RecognizeAll;

			public WordCountFlags WordCountFlags => WordCountFlags.BreakOnTag;
		}
	}
}
