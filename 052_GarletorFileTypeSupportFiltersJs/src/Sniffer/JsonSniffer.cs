/*
 * Sniffs a file in two independent steps: the encoding comes only from the byte-order mark, and
 * support is decided by running the JSON validator over the file. The result always suggests a
 * Unicode target encoding. A file that fails validation is marked unsupported, and the validator's
 * message is reported as an error against the file path.
 */
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Json.Services;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Json.Sniffer
{
    /// <summary>
    /// Takes the encoding from the byte-order mark (UTF-8 when there is none) and accepts the file
    /// when it holds a JSON document; otherwise the validator's message is reported.
    /// </summary>
    internal class JsonSniffer : INativeFileSniffer
    {
        private readonly IDetectEncodingService _detectEncodingService;
        private readonly IJsonValidator _jsonValidator;

        public JsonSniffer(IDetectEncodingService detectEncodingService, IJsonValidator jsonValidator)
        {
            _detectEncodingService = detectEncodingService;
            _jsonValidator = jsonValidator;
        }

        public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage,
            INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            var sniffInfo = new SniffInfo
            {
                DetectedEncoding = _detectEncodingService.DetectEncodingBasedOnBom(nativeFilePath),
                SuggestedTargetEncoding = EncodingCategory.Unicode
            };

            var validationResult = _jsonValidator.ValidateJsonDocument(nativeFilePath);
            // The flag and the report both depend on HasErrors alone, so ErrorMessage is read only
            // when validation failed.
            sniffInfo.IsSupported = !validationResult.HasErrors;
            if (validationResult.HasErrors)
            {
                messageReporter.ReportMessage(this, nativeFilePath, ErrorLevel.Error, validationResult.ErrorMessage, null);
            }

            return sniffInfo;
        }
    }
}
