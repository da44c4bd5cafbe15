/*
 * Turns a text string into framework markup items, keeping the original order. ConvertText splits
 * the text on the two tokens in HyphenRegexSplitPattern. GetHyphenPlaceholderContent then checks
 * whether each piece equals one of the hyphen values in SpecialCharactersConstants.HyphenTags.
 * Matching pieces become hyphen placeholder tags, and every other non-empty piece becomes a text
 * item, both created through the framework service.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Constants;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ReaderContentProcessors.Converters
{
    internal class SpecialCharactersConvertor
    {
        private static readonly string HyphenRegexSplitPattern = "(_x001F_)|(_x001E_)";

        private readonly IGarletorFrameworkService _garletorFrameworkService;

        public SpecialCharactersConvertor(IGarletorFrameworkService garletorFrameworkService)
        {
            _garletorFrameworkService = garletorFrameworkService;
        }

        public virtual List<IAbstractMarkupData> ConvertText(string text)
        {
            var convertedContent = new List<IAbstractMarkupData>();

            // Null or empty text gives an empty list, not null.
            if (string.IsNullOrEmpty(text))
            {
                return convertedContent;
            }

            // Both alternatives are capture groups, so Regex.Split keeps each matched token as its
            // own element. Adjacent or edge matches yield empty strings, which the loop skips. For
            // "a_x001F_b" the pieces are "a", "_x001F_" and "b".
            var tokenList = Regex.Split(text, HyphenRegexSplitPattern);

            foreach (var textToken in tokenList)
            {
                var hyphenPlaceholderContent = GetHyphenPlaceholderContent(textToken);

                if (!string.IsNullOrEmpty(hyphenPlaceholderContent))
                {
                    AddPlaceholderTag(hyphenPlaceholderContent, convertedContent);
                    continue;
                }

                if (!string.IsNullOrEmpty(textToken))
                {
                    AddText(textToken, convertedContent);
                }
            }

            return convertedContent;
        }

        private string GetHyphenPlaceholderContent(string text)
        {
            // The softbreakhyphen entry is tried first. A piece equal to an entry's value returns
            // that entry's tag string as the placeholder content, and a piece matching neither
            // entry returns null.
            var hyphenContent = GetHyphenType("<char name=\"softbreakhyphen\"/>");

            if (text == hyphenContent)
            {
                return "<char name=\"softbreakhyphen\"/>";
            }

            hyphenContent = GetHyphenType("<char name=\"nonbreakhyphen\"/>");

            return text == hyphenContent ? "<char name=\"nonbreakhyphen\"/>" : null;
        }

        private string GetHyphenType(string type)
        {
            // Item2 of the HyphenTags entry keyed by the tag is the value a split piece is
            // compared against.
            return SpecialCharactersConstants.HyphenTags[type].Item2;
        }

        private void AddPlaceholderTag(string placeholderType, List<IAbstractMarkupData> convertedContent)
        {
            var placeholderTag = _garletorFrameworkService.CreateHyphenPlaceholderTag(placeholderType);
            convertedContent.Add(placeholderTag);
        }

        private void AddText(string textToAdd, List<IAbstractMarkupData> convertedContent)
        {
            var text = _garletorFrameworkService.CreateText(textToAdd);
            convertedContent.Add(text);
        }
    }
}
