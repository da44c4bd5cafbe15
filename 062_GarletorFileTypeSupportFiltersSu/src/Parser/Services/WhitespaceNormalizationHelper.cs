/*
 * Records the whitespace handling for a paragraph under the "WhitespaceHandling" key of its
 * default context. The value is the option name, a semicolon, and the hasXmlSpaceAttribute flag.
 * The option comes from the settings string, compared case-sensitively against two enum names. Any
 * other value, including a differently cased one, falls back to NormalizeWithXmlSpaceOverride.
 */
using System;
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Filters.Subtitles.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services
{
    public class WhitespaceNormalizationHelper
    {
        private readonly SubtitlesWhitespaceSettings _subtitlesWhitespaceSettings;

        public WhitespaceNormalizationHelper(SubtitlesWhitespaceSettings subtitlesWhitespaceSettings)
        {
            _subtitlesWhitespaceSettings = subtitlesWhitespaceSettings;
        }

        public void SetWhitespaceProcessingMetadata(IParagraphUnit paragraphUnit, bool hasXmlSpaceAttribute)
        {
            paragraphUnit.DefaultContext().SetMetaData("WhitespaceHandling", BuildWhitespaceMetadata(hasXmlSpaceAttribute));
        }

        public string BuildWhitespaceMetadata(bool hasXmlSpaceAttribute)
        {
            // Example: AlwaysPreserve with the flag set gives "AlwaysPreserve;True", since
            // bool.ToString yields "True" or "False".
            return GetWhitespaceHandlingOption() + ";" + hasXmlSpaceAttribute;
        }

        /// <summary>
        /// Virtual, so a subclass can pick the option without reading the settings.
        /// </summary>
        public virtual string GetWhitespaceHandlingOption()
        {
            if (_subtitlesWhitespaceSettings.WhitespaceSetting.Equals(WhitespaceHandling.AlwaysNormalize.ToString(), StringComparison.Ordinal))
            {
                return nameof(WhitespaceHandling.AlwaysNormalize);
            }
            if (_subtitlesWhitespaceSettings.WhitespaceSetting.Equals(WhitespaceHandling.AlwaysPreserve.ToString(), StringComparison.Ordinal))
            {
                return nameof(WhitespaceHandling.AlwaysPreserve);
            }
            return nameof(WhitespaceHandling.NormalizeWithXmlSpaceOverride);
        }
    }
}
