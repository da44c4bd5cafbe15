/*
 * Produces a formatted cf tag pair in two steps: CreateTagPairForRunProperties takes a plain tag
 * pair from PlainCfTagPairBuilder and hands it to SetFormatting, which can also be called on its
 * own for a pair that already exists. SetFormatting fills the start tag's formatting through
 * FormattingMapper, its display strings through the display formatter service, and up to three
 * metadata entries keyed by the public constants below.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Formatting
{
    /// <summary>
    /// Builds the content formatting tag pair (cf) of a rich text run: its formatting mapped from
    /// the run properties, its tag content showing that formatting, and in metadata what the
    /// formatting does not hold (the font family and scheme), for the writer to write the run
    /// properties back.
    /// </summary>
    internal class CfTagPairBuilder
    {
        /// <summary>
        /// Metadata keys on the start tag, each written only when the matching run property has a
        /// value.
        /// </summary>
        public const string FontFamilyMetaKey = "FontFamily";
        public const string FontSchemeMetaKey = "FontScheme";
        public const string FontCharSetMetaKey = "FontCharSet";

        private readonly TagPairContentDisplayFormatterService _tagPairContentDisplayFormatterService;
        private readonly FormattingMapper _formattingMapper;
        private readonly PlainCfTagPairBuilder _plainCfTagPairBuilder;

        public CfTagPairBuilder(TagPairContentDisplayFormatterService tagPairContentDisplayFormatterService,
            FormattingMapper formattingMapper, PlainCfTagPairBuilder plainCfTagPairBuilder)
        {
            _tagPairContentDisplayFormatterService = tagPairContentDisplayFormatterService;
            _formattingMapper = formattingMapper;
            _plainCfTagPairBuilder = plainCfTagPairBuilder;
        }

        public ITagPair CreateTagPairForRunProperties(RunProperties runProperties)
        {
            var tagPair = _plainCfTagPairBuilder.CreatePlainTagPair();
            SetFormatting(tagPair, runProperties);
            return tagPair;
        }

        public void SetFormatting(ITagPair tagPair, RunProperties runProperties)
        {
            // Null or empty run properties leave the tag pair untouched, so a pair made by
            // CreateTagPairForRunProperties stays exactly as PlainCfTagPairBuilder made it.
            if (runProperties == null || runProperties.IsEmpty)
            {
                return;
            }

            tagPair.StartTagProperties.Formatting = _formattingMapper.MapToFormattingGroup(runProperties);
            _tagPairContentDisplayFormatterService.ApplyDisplayStrings(tagPair, runProperties);

            // Nothing here removes a key, so calling SetFormatting again on the same pair keeps
            // metadata from an earlier call whenever the new run properties lack that value.
            if (runProperties.FontFamily != null)
            {
                // The numeric values are written with the invariant culture, so the stored text
                // does not depend on the machine's locale.
                tagPair.StartTagProperties.SetMetaData(FontFamilyMetaKey, runProperties.FontFamily.Value.ToString(CultureInfo.InvariantCulture));
            }

            if (runProperties.FontScheme != null)
            {
                tagPair.StartTagProperties.SetMetaData(FontSchemeMetaKey, runProperties.FontScheme.Value.ToString());
            }

            if (runProperties.FontCharSet != null)
            {
                tagPair.StartTagProperties.SetMetaData(FontCharSetMetaKey, runProperties.FontCharSet.Value.ToString(CultureInfo.InvariantCulture));
            }
        }
    }
}
