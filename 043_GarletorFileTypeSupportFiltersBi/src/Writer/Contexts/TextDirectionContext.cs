/*
 * Tracks whether the source and target languages are right-to-left and reports which direction
 * change, if any, is needed between them.
 */
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts
{
    internal class TextDirectionContext
    {
        private bool _targetIsRtl;
        private bool _sourceIsRtl;

        public TextDirectionChange EvaluateDirectionChange()
        {
            if (_targetIsRtl == _sourceIsRtl)
            {
                return TextDirectionChange.None;
            }
            
            // The directions differ here, so an RTL target with an LTR source gives ToRight, and
            // the reverse gives ToLeft.
            if (_targetIsRtl)
            {
                return TextDirectionChange.ToRight;
            }

            return TextDirectionChange.ToLeft;
        }

        public void SetSourceLanguageTextDirection(Language language)
        {
            _sourceIsRtl = IsRtl(language);
        }

        public void SetTargetLanguageTextDirection(Language language)
        {
            _targetIsRtl = IsRtl(language);
        }

        private bool IsRtl(Language language)
        {
            // Unsupported languages and those without a culture are treated as left-to-right.
            if (!language.IsSupported)
            {
                return false;
            }

            var cultureInfo = language.CultureInfo;
            return cultureInfo != null && cultureInfo.TextInfo.IsRightToLeft;
        }
    }
}
