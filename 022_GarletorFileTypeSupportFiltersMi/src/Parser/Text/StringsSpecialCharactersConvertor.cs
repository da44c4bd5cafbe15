/*
 * Converts shared-string text into markup, turning the OptionalHyphen and NonBreakingHyphen
 * placeholder sequences into placeholder tags. Text without either placeholder goes straight to
 * the base converter. Otherwise the text is split around the placeholders, each plain segment is
 * converted separately, and each placeholder is mapped to its quick tag. Optional hyphens are
 * dropped when ExtractOptionalHyphens is off.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.QuickTags;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Text
{
    internal class StringsSpecialCharactersConvertor : SpecialCharactersConvertor
    {
        private const string OptionalHyphen = "_x001F_";
        private const string NonBreakingHyphen = "_x001E_";

        /// <summary>
        /// The capturing groups make Regex.Split keep each matched placeholder in its result. The
        /// constants hold only letters, digits and underscores, so they match literally.
        /// </summary>
        private static readonly string HyphenRegexSplitPattern = $"({OptionalHyphen})|({NonBreakingHyphen})";

        private static readonly IReadOnlyDictionary<string, QuickTagDefaultId> HyphenQuickTagLookup
            = new Dictionary<string, QuickTagDefaultId>
            {
                {NonBreakingHyphen, QuickTagDefaultId.NonBreakingHyphen},
                {OptionalHyphen, QuickTagDefaultId.OptionalBreakHyphen}
            };

        private readonly XlsxQuickTagBuilder _xlsxQuickTagBuilder;

        public StringsSpecialCharactersConvertor(ICommonSettingsProvider commonSettingsProvider, GarletorFrameworkService garletorFrameworkService,
            XlsxQuickTagBuilder xlsxQuickTagBuilder) : base(commonSettingsProvider, garletorFrameworkService)
        {
            _xlsxQuickTagBuilder = xlsxQuickTagBuilder;
        }

        public override List<IAbstractMarkupData> ConvertText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return base.ConvertText(text);
            }

            var convertedText = new List<IAbstractMarkupData>();
            if (!text.Contains(OptionalHyphen) &&
                !text.Contains(NonBreakingHyphen))
            {
                return base.ConvertText(text);
            }

            // For text A + OptionalHyphen + B, the split yields A, OptionalHyphen and B.
            // Placeholders at the start, at the end or side by side also produce empty strings,
            // which the loop skips.
            var splitText = Regex.Split(text, HyphenRegexSplitPattern);

            foreach (var partOfText in splitText)
            {
                if (partOfText == NonBreakingHyphen || partOfText == OptionalHyphen)
                {
                    // With ExtractOptionalHyphens off, the optional hyphen is dropped from the
                    // output entirely, while a non-breaking hyphen always becomes a tag.
                    if (partOfText == OptionalHyphen &&
                        !CommonSettingsProvider.ExtractOptionalHyphens)
                    {
                        continue;
                    }
                    AddHyphenPlaceholderTag(partOfText, convertedText);
                    continue;
                }

                if (string.IsNullOrEmpty(partOfText))
                {
                    continue;
                }

                var convertedForSpecialCharacters = base.ConvertText(partOfText);
                convertedText.AddRange(convertedForSpecialCharacters);
            }

            return convertedText;
        }

        private void AddHyphenPlaceholderTag(string hyphenPlaceholderContent, List<IAbstractMarkupData> convertedContent)
        {
            if (!HyphenQuickTagLookup.TryGetValue(hyphenPlaceholderContent, out var tagId))
            {
                return;
            }

            var placeholderTag = _xlsxQuickTagBuilder.GetTagWithCommandId<IPlaceholderTag>(tagId);
            // The tag id is the enum member's name, so every tag of one hyphen kind shares the
            // same id.
            placeholderTag.Properties.TagId = new TagId(tagId.ToString());
            convertedContent.Add(placeholderTag);
        }
    }
}
