using System;
using System.Xml;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Bilingual.WsXliff
{
	/// <summary>
	/// This class reads the input file with an XmlReader until it 
	/// reaches the &lt;file> element and reads its attributes
	/// for the source-language and target-language values. The file is
	/// supported if an &lt;iws:extension-level> element is found before that.
	/// If a file reading problem occurs, the file is treated as not supported
	/// and a message is reported.
	/// </summary>
	internal class WsXliffSniffer : INativeFileSniffer
	{
		private void GetLanguages(XmlReader reader, ref SniffInfo info)
		{ 
			string langLocEntryAttributeVal;

			langLocEntryAttributeVal = reader["source-language"];
			// A missing attribute leaves the language as SniffInfo holds it.
			if (langLocEntryAttributeVal != null)
			{
				Pair<Language, DetectionLevel> detectedSourceLang = getDetectedLanguage(langLocEntryAttributeVal);
				if (null != detectedSourceLang)
				{
					info.DetectedSourceLanguage = detectedSourceLang;
				}
			}
			langLocEntryAttributeVal = reader["target-language"];
			if (langLocEntryAttributeVal != null)
			{
				Pair<Language, DetectionLevel> detectedTargetLang = getDetectedLanguage(langLocEntryAttributeVal);
				if (null != detectedTargetLang)
				{
					info.DetectedTargetLanguage = detectedTargetLang;
				}
			}
		}

		private Pair<Language, DetectionLevel> getDetectedLanguage(string isoString)
		{
			Pair<Language, DetectionLevel> result = null;
			Language iso = new Language(isoString);
			// Codes the Language type does not support give null, and the caller then leaves the
			// detected language unchanged.
			if (iso.IsSupported)
			{
				result = new Pair<Language, DetectionLevel>(iso, DetectionLevel.Certain);
			}
			return result;
		}

		#region INativeFileSniffer Members

		/// <summary>
		/// Checks whether the file is supported and detects its languages.
		/// </summary>
		/// <param name="nativeFilePath">the file to be checked</param>
		/// <param name="messageReporter">a INativeTextLocationMessageReporter implementation</param>
		/// <returns>the detection result</returns>
		public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage, INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
		{
			SniffInfo info = new SniffInfo();
			info.IsSupported = false;
			try
			{
				using (XmlReader reader = XmlReader.Create(nativeFilePath))
				{
					while (reader.Read())
					{
						if (reader.NodeType.Equals(XmlNodeType.Element))
						{
							if (reader.Name.Equals("file"))
							{
								// The reader is still on the file element's start tag, so its
								// attributes can be read directly.
								GetLanguages(reader, ref info);
								//reached the file element, ending sniffing
								break;
							}
							// This only counts when it appears before the file element, since the
							// loop stops there. The match is on the prefixed name, so the same
							// element under another prefix is not recognized.
							if (reader.Name.Equals("iws:extension-level"))
							{
								info.IsSupported = true;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Reset here because an iws:extension-level element seen before the failure may
				// already have set this to true.
				info.IsSupported = false;
				// The reporter is optional. Without one, a read failure only shows as an
				// unsupported file.
				if (messageReporter != null)
				{
					string sniffExceptionEx = string.Format(StringResources.SniffException, nativeFilePath, ex.Message);
					messageReporter.ReportMessage(this, StringResources.WsXliffFileSnifferName, ErrorLevel.Warning, sniffExceptionEx, null);
				}
			}
			return info;
		}
		#endregion
	}
}
