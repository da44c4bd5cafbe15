using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using System.Xml;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.IO.TMX
{
	/// <summary>
	/// Quick looks at a TMX file without reading its units into translation units.
	/// </summary>
	public static class TMXTools
	{
		/// <summary>
		/// The languages of a TMX file (.tmx or .tmx.gz), the declared source language first and the others
		/// in the order their variants first appear, and the number of units. Codes are taken through the
		/// culture metadata manager to the languages they name (aliases to their primary code); a code it
		/// doesn't know is kept as written.
		/// </summary>
		/// <param name="fileName">The TMX file.</param>
		/// <param name="maxTusToScan">The number of units to look at; 0 for all of them. The count stops there too.</param>
		/// <param name="cultureMetadataManager">Resolves the language codes.</param>
		public static async Task<Tuple<IList<CultureCode>, int>> GetLanguagesAsync(string fileName, int maxTusToScan, ICultureMetadataManager cultureMetadataManager)
		{
			if (fileName == null)
				throw new ArgumentNullException(nameof(fileName));
			if (cultureMetadataManager == null)
				throw new ArgumentNullException(nameof(cultureMetadataManager));

			List<string> codes = new List<string>();
			int tuCount = 0;
			bool stop = false;
			Stream stream = File.OpenRead(fileName);
			if (fileName.EndsWith(".gz", StringComparison.OrdinalIgnoreCase))
				stream = new GZipStream(stream, CompressionMode.Decompress);
			try
			{
				using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
				{
					if (reader.MoveToContent() != XmlNodeType.Element || reader.LocalName != "tmx")
						throw new LanguagePlatformException(ErrorCode.TMXUnexpectedInputData, reader.LocalName);
					while (!stop && reader.Read())
					{
						if (reader.NodeType != XmlNodeType.Element)
							continue;
						switch (reader.LocalName)
						{
							case "header":
								string srclang = reader.GetAttribute("srclang");
								if (!string.IsNullOrEmpty(srclang) && srclang != TMXFormat.AllLanguages)
									AddCode(codes, srclang);
								break;
							case "tu":
								if (maxTusToScan > 0 && tuCount == maxTusToScan)
									stop = true;
								else
									tuCount++;
								break;
							case "tuv":
								string lang = reader.GetAttribute("xml:lang") ?? reader.GetAttribute("lang");
								if (!string.IsNullOrEmpty(lang))
									AddCode(codes, lang);
								break;
						}
					}
				}
			}
			catch (XmlException ex)
			{
				throw new LanguagePlatformException(ErrorCode.XmlError, ex.Message);
			}
			finally
			{
				stream.Dispose();
			}

			List<CultureCode> languages = new List<CultureCode>();
			foreach (string code in codes)
			{
				LanguageBase language = await cultureMetadataManager.GetLanguageAsync(code).ConfigureAwait(false);
				CultureCode cultureCode = language != null && !string.IsNullOrEmpty(language.IsoAbbreviation) ? new CultureCode(language) : new CultureCode(code);
				if (!languages.Contains(cultureCode))
					languages.Add(cultureCode);
			}
			return Tuple.Create((IList<CultureCode>)languages, tuCount);
		}

		private static void AddCode(List<string> codes, string code)
		{
			if (!codes.Exists(c => string.Equals(c, code, StringComparison.OrdinalIgnoreCase)))
				codes.Add(code);
		}
	}
}
