/*
 * Splits a text string into framework markup items: backspace and form-feed characters become
 * placeholder tags, and every other run becomes a text item. Regex.Split with a capturing pattern
 * keeps each matched character as its own element, so each element can be checked against the
 * special-character table. The checked pieces are then wrapped through IGarletorFrameworkService.
 * Results are gathered in one instance list that is cleared at the start of each call. A copy is
 * returned, so a later call does not change a list already handed out.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Json.Constants;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Json.Services
{
    internal class AbstractMarkupDataExtractorService : IAbstractMarkupDataExtractorService
    {
        private readonly List<IAbstractMarkupData> _markupData;
        private readonly IGarletorFrameworkService _garletorFrameworkService;

        public AbstractMarkupDataExtractorService(IGarletorFrameworkService garletorFrameworkService)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _markupData = new List<IAbstractMarkupData>();
        }

        public List<IAbstractMarkupData> GetMarkupDataElementsFromText(string text)
        {
            _markupData.Clear();

            // For example "a\bb" splits into "a", "\b" and "b"; two adjacent special characters
            // leave an empty string between them, which the IsNullOrEmpty check skips.
            foreach (var splitedText in Regex.Split(text, SpecialCharsRegexSplitPattern))
            {
                var placeHolderContent = GetSpecialCharacterPlaceholderContent(splitedText);
                if (!string.IsNullOrEmpty(placeHolderContent))
                {
                    AddPlaceholderTag(placeHolderContent);
                }
                else if(!string.IsNullOrEmpty(splitedText))
                {
                    AddText(splitedText);
                }
            }

            return _markupData.ToList();
        }

        //Checks if this is a special character, if so , it will return the correct placeholder content ("special tag")
        //otherwise it will return null
        private static string GetSpecialCharacterPlaceholderContent(string text)
        {
            // Each lookup takes Item1 of the table entry for the tag, which is the value a split
            // element must equal for that tag to be chosen.
            var backSpaceContent = GetSpecialCharacterType(SpecialCharactersConstants.BackSpaceTag);
            var formFeedContent = GetSpecialCharacterType(SpecialCharactersConstants.FormFeedTag);

            if (text == backSpaceContent)
            {
                return SpecialCharactersConstants.BackSpaceTag;
            }

            if (text == formFeedContent)
            {
                return SpecialCharactersConstants.FormFeedTag;
            }

            return null;
        }

        private static string GetSpecialCharacterType(string type)
        {
            return SpecialCharactersConstants.SpecialCharactersTags[type].Item1;
        }

        // Add a placeholder tag for the special character
        private void AddPlaceholderTag(string placeholderContent)
        {
            var specialCharacter = _garletorFrameworkService.CreatePlaceholder(placeholderContent);
            // Item2 of the same entry becomes the display text, Item1 is stored as metadata under
            // the tag name, and every placeholder made here gets the IncludeWithText hint.
            specialCharacter.Properties.DisplayText = SpecialCharactersConstants.SpecialCharactersTags[placeholderContent].Item2;
            specialCharacter.Properties.SetMetaData(placeholderContent, SpecialCharactersConstants.SpecialCharactersTags[placeholderContent].Item1);
            specialCharacter.Properties.SegmentationHint = SegmentationHint.IncludeWithText;
            _markupData.Add(specialCharacter);
        }

        // Add a Text tag
        private void AddText(string textToAdd)
        {
            var text = _garletorFrameworkService.CreateText(textToAdd);
            _markupData.Add(text);
        }

        /// <summary>
        /// Backspace (U+0008) and form feed (U+000C), each in its own capture group so Regex.Split
        /// returns the matched character too.
        /// </summary>
        private static readonly string SpecialCharsRegexSplitPattern =
            string.Format(CultureInfo.InvariantCulture, "({0})|({1})", "\u0008", "\u000C");
    }
}
