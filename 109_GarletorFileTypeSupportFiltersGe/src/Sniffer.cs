using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure.Tokens;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Resources;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited
{
    /// <summary>
    /// Takes a file whose lines have the source column, as the file type's settings describe it
    /// (from the settings group when one is given, else the settings this sniffer was made with).
    /// Lines the parser leaves out (the header, lines without a delimiter when those are left out,
    /// and empty lines) are not checked. With "files not matching the formatting requirements" on,
    /// every file that can be read is taken.
    /// </summary>
    public class Sniffer : INativeFileSniffer
    {
        private readonly IFileService _fileService;
        private readonly GeneralSettings _settings;

        public Sniffer(IFileService fileService, GeneralSettings settings)
        {
            _fileService = fileService;
            _settings = settings;
        }

        public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage,
            INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            var sniffInfo = new SniffInfo();
            if (!_fileService.Exists(nativeFilePath))
            {
                MessageReporting.ReportError(this, messageReporter, StringResources.FileNotFound);
                return sniffInfo;
            }

            if (settingsGroup != null)
            {
                _settings.PopulateFromSettingsGroup(settingsGroup);
            }

            sniffInfo.DetectedEncoding = _fileService.DetectEncoding(nativeFilePath, suggestedSourceLanguage, suggestedCodepage);
            using (var reader = Parser.Open(_fileService, nativeFilePath, sniffInfo.DetectedEncoding.First))
            {
                sniffInfo.IsSupported = _settings.FileNotMatchingFormattingRequirements || MatchesFormattingRequirements(new TextInput(reader, _settings.Delimiter));
            }
            if (!sniffInfo.IsSupported)
            {
                MessageReporting.ReportWarning(this, messageReporter, StringResources.FileNotMatchingFormattingRequirements);
            }
            return sniffInfo;
        }

        private bool MatchesFormattingRequirements(TextInput input)
        {
            var lineNumber = 0;
            var linesWithSource = 0;
            for (var tokens = input.ReadLine(); tokens != null; tokens = input.ReadLine())
            {
                lineNumber++;
                var fields = tokens.OfType<FieldToken>().ToList();
                if (lineNumber == 1 && _settings.ExcludeFirstLine
                    || fields.Count == 1 && (_settings.ExcludeLinesWithoutDelimiter || fields[0].Length == 0))
                {
                    continue;
                }
                if (fields.Count < _settings.SourceColumn)
                {
                    return false;
                }
                linesWithSource++;
            }
            return linesWithSource > 0;
        }
    }
}
