/*
 * Splits text into a list of bilingual markup items. When the special-character setting is off,
 * the whole text becomes one text item. When it is on, each character found in the shared
 * special-character table becomes a placeholder holding that table's tag content, and it keeps the
 * original character in its metadata. The runs of other characters between placeholders become
 * text items, gathered in a builder and added by a helper.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    /// <summary>
    /// Turns text read from a part into bilingual markup: plain text, and, when the settings ask
    /// for special characters as tags, a placeholder for each zero-width break character that
    /// carries the character for the writer.
    /// </summary>
    internal class SpecialCharactersConvertor : ISpecialCharactersConvertor
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public SpecialCharactersConvertor(ICommonSettingsProvider commonSettingsProvider, GarletorFrameworkService garletorFrameworkService)
        {
            CommonSettingsProvider = commonSettingsProvider;
            _garletorFrameworkService = garletorFrameworkService;
        }

        protected ICommonSettingsProvider CommonSettingsProvider { get; }

        public virtual List<IAbstractMarkupData> ConvertText(string text)
        {
            var convertedContent = new List<IAbstractMarkupData>();
            if (string.IsNullOrEmpty(text))
            {
                return convertedContent;
            }

            if (!CommonSettingsProvider.ProcessSpecialCharacterAsTag)
            {
                convertedContent.Add(_garletorFrameworkService.CreateText(text));
                return convertedContent;
            }

            // Ordinary characters collect in the builder, which is flushed just before each
            // placeholder and once at the end. For example, "ab", then a special character, then
            // "c" gives three items: text "ab", a placeholder, and text "c".
            var textBuilder = new StringBuilder();
            foreach (var character in text)
            {
                if (!SharedSpecialCharactersConstants.SpecialCharacterTagContents.TryGetValue(character, out var tagContent))
                {
                    textBuilder.Append(character);
                    continue;
                }

                AddText(textBuilder, convertedContent);
                var placeholder = _garletorFrameworkService.CreatePlaceholder(tagContent);
                placeholder.Properties.SetMetaData(SharedSpecialCharactersConstants.SpecialCharacterPlaceholderMetaKey, character.ToString());
                convertedContent.Add(placeholder);
            }

            AddText(textBuilder, convertedContent);
            return convertedContent;
        }

        /// <summary>
        /// An empty builder adds nothing, so a special character at the start or end, or two in a
        /// row, creates no empty text items. Clearing the builder lets it collect the next run.
        /// </summary>
        private void AddText(StringBuilder textBuilder, List<IAbstractMarkupData> convertedContent)
        {
            if (textBuilder.Length == 0)
            {
                return;
            }

            convertedContent.Add(_garletorFrameworkService.CreateText(textBuilder.ToString()));
            textBuilder.Clear();
        }
    }
}
