using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Idml
{
    /// <summary>
    /// The languages a document is translated between, and the fonts its translation is written in: the font mapping
    /// rules for the target language replace the fonts they name.
    /// </summary>
    public class FontMappingUtil
    {
        private Dictionary<string, string> _targetFonts;
        private bool _targetFontsRead;

        public CultureInfo SourceCulture { get; set; }

        public CultureInfo TargetCulture
        {
            get => _targetCulture;
            set { _targetCulture = value; _targetFontsRead = false; }
        }

        private CultureInfo _targetCulture;

        public FontMappingSettings Settings
        {
            get => _settings;
            set { _settings = value; _targetFontsRead = false; }
        }

        private FontMappingSettings _settings;

        /// <summary>
        /// The font a rule for the target language applies in place of the font, or null where none does (or font
        /// mapping is off).
        /// </summary>
        public string GetMappedFont(string fontName)
        {
            if (string.IsNullOrEmpty(fontName) || Settings == null || !Settings.EnableFontMapping || TargetCulture == null)
            {
                return null;
            }
            if (!_targetFontsRead)
            {
                _targetFonts = Settings.GetFontMappingRule(TargetCulture.Name, TargetCulture.LCID.ToString(CultureInfo.InvariantCulture));
                _targetFontsRead = true;
            }
            string mapped;
            return _targetFonts != null && _targetFonts.TryGetValue(fontName, out mapped) ? mapped : null;
        }
    }
}
