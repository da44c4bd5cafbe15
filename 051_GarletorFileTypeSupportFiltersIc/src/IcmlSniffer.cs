/*
 * Decides whether a file is an ICML document the filter may take. It reads the whole file as UTF-8
 * and matches regular expressions on the raw text instead of parsing XML. Aid processing
 * instructions are sought only before the first "<Document"; the DOM version and TrackChanges are
 * sought in the whole text. Each rejection reports a message through the optional reporter and
 * returns the SniffInfo with IsSupported still false, and any exception is caught and reported the
 * same way. The encoding is always given as UTF-8 without a byte order mark, detected with
 * certainty.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Icml.Resources;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Icml
{
    /// <summary>
    /// Takes an InCopy interchange document (ICML): a Document root announced by the aid processing instruction with
    /// the snippet type "InCopyInterchange", of an InDesign version from CS4 (DOM version 6) on. Other snippets (such
    /// as page items) are not taken. A version newer than the filter knows, and a document that tracks changes, are
    /// taken only where the settings say so (ProcessWithoutCompatibilityCheck, ProcessFilesWithChangesTrackingEnabled).
    /// </summary>
    internal class IcmlSniffer : INativeFileSniffer
    {
        /// <summary>
        /// Together these bound the accepted DOM versions: below 6 is refused, and 21 or more is
        /// refused unless the setting allows it, so 20.5 still passes.
        /// </summary>
        public const double LowestDomVersion = 6.0;
        public const double HighestDomVersion = 20.0;

        private static readonly Regex Aid = new Regex("<\\?aid\\b[^?]*\\?>");
        private static readonly Regex SnippetType = new Regex("SnippetType=\"([^\"]*)\"");
        /// <summary>
        /// Only digits and dots are taken, so a version such as "16.0" matches but a missing or odd
        /// attribute skips both version checks.
        /// </summary>
        private static readonly Regex DomVersion = new Regex("<Document\\b[^>]*\\bDOMVersion=\"([0-9.]+)\"");
        private static readonly Regex TrackChanges = new Regex("\\bTrackChanges=\"true\"");

        public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage,
            INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            var info = new SniffInfo
            {
                IsSupported = false,
                DetectedEncoding = new Pair<Codepage, DetectionLevel>(new Codepage(new UTF8Encoding(false)), DetectionLevel.Certain),
                SuggestedTargetEncoding = EncodingCategory.Unicode
            };
            try
            {
                var text = File.ReadAllText(nativeFilePath, Encoding.UTF8);
                var documentStart = text.IndexOf("<Document", StringComparison.Ordinal);
                // Without a Document element the whole text is searched, but the file is refused
                // at the next check anyway.
                var head = documentStart < 0 ? text : text.Substring(0, documentStart);
                var isSnippet = false;
                var isInterchange = false;
                foreach (Match aid in Aid.Matches(head))
                {
                    // A snippet that is not InCopyInterchange only earns a warning; a file with no
                    // snippet aid at all is refused silently.
                    isSnippet |= aid.Value.Contains("type=\"snippet\"");
                    var snippetType = SnippetType.Match(aid.Value);
                    isInterchange |= snippetType.Success && snippetType.Groups[1].Value == "InCopyInterchange";
                }
                if (documentStart < 0 || !isInterchange)
                {
                    if (isSnippet)
                    {
                        Report(messageReporter, ErrorLevel.Warning, StringResources.Sniffer_SnippetWarning);
                    }
                    return info;
                }

                var version = DomVersion.Match(text);
                double domVersion;
                if (version.Success && double.TryParse(version.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out domVersion))
                {
                    if (domVersion < LowestDomVersion)
                    {
                        Report(messageReporter, ErrorLevel.Error, StringResources.VERSION_NOT_SUPPORTED);
                        return info;
                    }
                    // For example, 21.0 fails this test and is refused unless
                    // ProcessWithoutCompatibilityCheck is true, while 20.9 passes.
                    if (domVersion >= HighestDomVersion + 1 && !Setting(settingsGroup, "ProcessWithoutCompatibilityCheck"))
                    {
                        Report(messageReporter, ErrorLevel.Error, StringResources.VERSION_NOT_SUPPORTED_HIGHER);
                        return info;
                    }
                }

                // A TrackChanges="true" anywhere in the text counts, even inside a story's
                // content.
                if (TrackChanges.IsMatch(text) && !Setting(settingsGroup, "ProcessFilesWithChangesTrackingEnabled"))
                {
                    Report(messageReporter, ErrorLevel.Error, StringResources.Sniffer_ChangesEnabled);
                    return info;
                }

                info.IsSupported = true;
            }
            catch (Exception exception)
            {
                // The exception's message is appended to the localized text, and the method still
                // returns an unsupported result.
                Report(messageReporter, ErrorLevel.Error, StringResources.Sniffer_UnexpectedError + ": " + exception.Message);
            }
            return info;
        }

        private static bool Setting(ISettingsGroup settingsGroup, string name)
        {
            bool value;
            // A null group, a missing setting or a false value all give false, so both overrides
            // are off by default.
            return settingsGroup != null && settingsGroup.GetSetting(name, out value) && value;
        }

        private void Report(INativeTextLocationMessageReporter messageReporter, ErrorLevel level, string message)
        {
            // With no reporter, nothing is reported and the caller only sees IsSupported.
            messageReporter?.ReportMessage(this, StringResources.FileTypeName, level, message, StringResources.Sniffer_Location);
        }
    }
}
