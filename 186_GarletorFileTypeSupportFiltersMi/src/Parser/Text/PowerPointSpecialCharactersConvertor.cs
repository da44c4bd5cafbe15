/*
 * Converts text runs to markup data with special handling for the
 * SharedSpecialCharactersConstants.SoftHyphen character. Text that does not contain the character
 * goes straight to the base SpecialCharactersConvertor. Otherwise the text is split around each
 * occurrence, and every non-empty piece is converted by the base class in order. Each hyphen
 * becomes a placeholder quick tag when the ExtractOptionalHyphens setting is on, and is dropped
 * from the output when it is off.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.QuickTags;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Text
{
    internal class PowerPointSpecialCharactersConvertor : SpecialCharactersConvertor
    {
        private readonly PptxQuickTagBuilder _pptxQuickTagBuilder;

        /// <summary>
        /// The capturing group makes Regex.Split keep each matched hyphen as its own element
        /// between the surrounding text pieces.
        /// </summary>
        private static readonly string HyphenRegexSplitPattern =
            string.Format("({0})", SharedSpecialCharactersConstants.SoftHyphen);

        /// <summary>
        /// The hyphen is the only key, mapped to the Placeholder quick-tag id.
        /// </summary>
        private readonly IReadOnlyDictionary<string, QuickTagDefaultId> _hyphenQuickTagLookup =
            new Dictionary<string, QuickTagDefaultId>
            {
                {SharedSpecialCharactersConstants.SoftHyphen, QuickTagDefaultId.Placeholder}
            };

        public PowerPointSpecialCharactersConvertor(ICommonSettingsProvider commonSettingsProvider,
            GarletorFrameworkService garletorFrameworkService, PptxQuickTagBuilder pptxQuickTagBuilder)
            : base(commonSettingsProvider, garletorFrameworkService)
        {
            _pptxQuickTagBuilder = pptxQuickTagBuilder;
        }

        public override List<IAbstractMarkupData> ConvertText(string text)
        {
            // Null or empty text is left entirely to the base converter.
            if (string.IsNullOrEmpty(text))
            {
                return base.ConvertText(text);
            }

            var convertedContent = new List<IAbstractMarkupData>();

            if (!text.Contains(SharedSpecialCharactersConstants.SoftHyphen))
            {
                return base.ConvertText(text);
            }

            // For example, "ab", hyphen, "cd" splits into ["ab", hyphen, "cd"], while "a", hyphen,
            // hyphen, "b" splits into ["a", hyphen, "", hyphen, "b"].
            var splitText = Regex.Split(text, HyphenRegexSplitPattern);
            foreach (var textPart in splitText)
            {
                if (textPart == SharedSpecialCharactersConstants.SoftHyphen)
                {
                    // A hyphen produces a tag only when ExtractOptionalHyphens is on; otherwise it
                    // is skipped and nothing is emitted for it.
                    if (textPart != SharedSpecialCharactersConstants.SoftHyphen || CommonSettingsProvider.ExtractOptionalHyphens)
                    {
                        AddHyphenPlaceholderTag(textPart, convertedContent);
                    }

                    continue;
                }

                // Empty pieces appear when hyphens are adjacent or sit at either end of the text,
                // and they are skipped.
                if (!string.IsNullOrEmpty(textPart))
                {
                    convertedContent.AddRange(base.ConvertText(textPart));
                }
            }


            return convertedContent;
        }

        private void AddHyphenPlaceholderTag(string hyphenPlaceholderContent, List<IAbstractMarkupData> convertedContent)
        {
            QuickTagDefaultId quickTagDefaultId;
            // Content that is not in the lookup adds nothing.
            if (!_hyphenQuickTagLookup.TryGetValue(hyphenPlaceholderContent, out quickTagDefaultId))
            {
                return;
            }

            IPlaceholderTag placeholderTag = _pptxQuickTagBuilder.GetTagWithCommandId<IPlaceholderTag>(quickTagDefaultId);
            // The tag id is set from the quick-tag id's string form, so every hyphen tag produced
            // here carries the same id.
            placeholderTag.Properties.TagId = new TagId(quickTagDefaultId.ToString());

            convertedContent.Add(placeholderTag);
        }
    }
}
