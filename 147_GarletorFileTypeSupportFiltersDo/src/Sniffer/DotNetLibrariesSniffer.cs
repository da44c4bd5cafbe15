using System;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;
using ICSharpCode.Decompiler.Metadata;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Sniffer
{
    /// <summary>
    /// Takes a file that is a .NET assembly with embedded .resources; anything else is refused with a message.
    /// </summary>
    internal class DotNetLibrariesSniffer : INativeFileSniffer
    {
        public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage,
            INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            // Only IsSupported is filled in, so every other sniff property keeps its default.
            return new SniffInfo { IsSupported = IsFileSupported(nativeFilePath, messageReporter) };
        }

        private bool IsFileSupported(string filePath, INativeTextLocationMessageReporter messageReporter)
        {
            bool hasResources;
            try
            {
                // The file is opened read-only, and both the stream and the module are disposed
                // before the answer is returned.
                using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                using (var module = new PEFile(filePath, stream))
                {
                    // Linked resources do not count. The suffix match is ordinal and
                    // case-sensitive, so ".RESOURCES" would not match.
                    hasResources = module.Resources.Any(r => r.ResourceType == ResourceType.Embedded &&
                                                             r.Name.EndsWith(".resources", StringComparison.Ordinal));
                }
            }
            catch (Exception exception) when (exception is BadImageFormatException || exception is MetadataFileNotSupportedException ||
                                              exception is IOException || exception is InvalidOperationException)
            {
                // Not a portable executable, or one without .NET metadata.
                ReportError(messageReporter, filePath, StringResources.FileTypeNotSupported);
                // Returns before the no-resources check, so a file that cannot be read gets only
                // one error.
                return false;
            }

            if (!hasResources)
            {
                // The message is the bare file name followed by the localized text, for example
                // "App.dll" plus that text.
                ReportError(messageReporter, filePath, Path.GetFileName(filePath) + StringResources.FileHasNoLocalizableResources);
            }

            return hasResources;
        }

        private void ReportError(INativeTextLocationMessageReporter messageReporter, string filePath, string message)
        {
            // No text location is given, because the error applies to the whole file.
            messageReporter?.ReportMessage(this, filePath, ErrorLevel.Error, message, null);
        }
    }
}
