/*
 * Decides whether a file is a TTX document by reading only its first start element. When a
 * UserSettings descendant exists, it copies the source language, target language and a plug-in
 * Guid from that element's attributes into the SniffInfo. Language codes are mapped to cultures
 * through an LCID lookup, and an unmapped code falls back to a Language built from the raw code.
 * Malformed XML ends sniffing silently, while other exceptions are reported as errors and mark the
 * file unsupported.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Ttx.Resources;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ttx.Sniffer
{
    public class TtxSniffer : INativeFileSniffer
    {
        public SniffInfo Sniff(string nativeFilePath, 
            Language suggestedSourceLanguage, 
            Codepage suggestedCodepage, 
            INativeTextLocationMessageReporter messageReporter, 
            ISettingsGroup settingsGroup)
        {
            var sniffInfo = new SniffInfo();
            // A missing file returns at once with IsSupported false and reports no message.
            if (!File.Exists(nativeFilePath))
            {
                sniffInfo.IsSupported = false;
                return sniffInfo;
            }
            try
            {
                using (var reader = XmlReader.Create(nativeFilePath))
                {
                    while (reader.Read())
                    {
                        // Skips the XML declaration, comments and whitespace; the break below
                        // means only the first start element is ever examined.
                        if (!reader.IsStartElement())continue;
                        // IsSupported rests only on the root name, yet the steps below still run
                        // when it is false.
                        sniffInfo.IsSupported = reader.Name.Equals("TRADOStag");
                        // On success the reader sits on UserSettings, so both helpers read that
                        // element's attributes.
                        if (reader.ReadToDescendant("UserSettings"))
                        {
                           GetFileLanguages(ref sniffInfo, reader, messageReporter); 
                           GetGuid(ref sniffInfo, reader);
                        }
                        // These are set whether or not UserSettings was found.
                        sniffInfo.SuggestedTargetEncoding = EncodingCategory.Unicode;
                        sniffInfo.DetectedEncoding.Second = DetectionLevel.Certain;
                       break;
                    }
                }
            }
            catch (XmlException)
            {
            }
            catch (Exception ex)
            {
                // An XmlException never reaches here; it leaves sniffInfo as filled so far and
                // reports nothing.
                messageReporter.ReportMessage(this, PluginResources.TtxFilterName, ErrorLevel.Error, ex.Message, null);
                sniffInfo.IsSupported = false;
            }
            return sniffInfo;
        }

        private void GetGuid(ref SniffInfo sniffInfo, XmlReader reader)
        {
            const string pluginInfo = "PlugInInfo";
            if (reader.GetAttribute(pluginInfo) == null) return;
            var fileTypeDefinitionInfo = reader.GetAttribute(pluginInfo);
            if (string.IsNullOrEmpty(fileTypeDefinitionInfo)) return;
            // The attribute holds its own XML text; a malformed value throws XmlException, which
            // Sniff swallows, so the Guid is simply absent.
            var xDoc = XDocument.Parse(fileTypeDefinitionInfo);
            // Takes the first Guid under any PlugIn element.
            var guidElement = xDoc.Descendants("PlugIn").Descendants("Guid").FirstOrDefault();
            if (null == guidElement || string.IsNullOrEmpty(guidElement.Value)) return;
            sniffInfo.SetMetaData("PluginFileDefinitionGuid", guidElement.Value);
        }

        private void GetFileLanguages(ref SniffInfo sniffInfo, XmlReader reader, INativeTextLocationMessageReporter messageReporter)
        {
            if (!reader.HasAttributes) return;
            var ttxSourceLanguage = reader.GetAttribute("SourceLanguage");
            if (ttxSourceLanguage != null)
            {
                var lang = GetLanguageFromTtxLanguageCode(ttxSourceLanguage, messageReporter);
                sniffInfo.DetectedSourceLanguage = new Pair<Language, DetectionLevel>(lang, DetectionLevel.Certain);
            }
            var ttxTargetLanguage = reader.GetAttribute("TargetLanguage");
            if (ttxTargetLanguage != null)
            {
                var lang = GetLanguageFromTtxLanguageCode(ttxTargetLanguage, messageReporter);
                // An empty target code gives an empty-code Language flagged Unknown, while an
                // empty source code is still flagged Certain.
                var detectionLevel = ttxTargetLanguage == string.Empty ? DetectionLevel.Unknown : DetectionLevel.Certain;
                sniffInfo.DetectedTargetLanguage = new Pair<Language, DetectionLevel>(lang, detectionLevel);
            }
        }

        private Language GetLanguageFromTtxLanguageCode(string ttxLanguageCode, INativeTextLocationMessageReporter messageReporter)
        {
            // An empty code skips the lookup and yields an empty-code Language.
            if (ttxLanguageCode == string.Empty)
                return new Language(ttxLanguageCode);
            Language language;
            try
            {
                var lcid = LegacyDrarovexLanguage.GetLcidFromIsoCode(ttxLanguageCode);
                // An LCID of zero or less means no mapping was found, so the raw code is kept.
                language = lcid > 0 ? new Language(CultureInfo.GetCultureInfo(lcid)) : new Language(ttxLanguageCode);
            }
            catch (Exception)
            {
                // Failures from the lookup or GetCultureInfo become a warning and fall back to the
                // raw code instead of failing the sniff.
                messageReporter.ReportMessage(this, PluginResources.TtxFilterName, ErrorLevel.Warning, string.Format(StringResources.UnrecognizedLanguageCode, ttxLanguageCode), null);
                language = new Language(ttxLanguageCode);
            }
            return language;
        }
    }
}
