/*
 * Splits a comment's text into plain text pieces and placeholder tags, one placeholder for each
 * mention written as square brackets opening with "@". ConvertText finds the mentions and splits
 * the text on the same pattern, then interleaves the two results, so each mention keeps its place
 * between the surrounding text. Each mention becomes a placeholder whose display text is the
 * mention without its brackets, and the full bracketed form is stored in the tag's metadata.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal class MentionsTextConverter
    {
        protected readonly ICommonSettingsProvider CommonSettingsProvider;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private const string MentionPattern = @"\[@.*?\]";

        public MentionsTextConverter(ICommonSettingsProvider commonSettingsProvider, GarletorFrameworkService garletorFrameworkService)
        {
            CommonSettingsProvider = commonSettingsProvider;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public virtual List<IAbstractMarkupData> ConvertText(string text)
        {
            List<IAbstractMarkupData> convertedContent = new List<IAbstractMarkupData>();

            if (string.IsNullOrEmpty(text))
            {
                return convertedContent;
            }

            Match[] matches = Regex.Matches(text, MentionPattern).Cast<Match>().ToArray();
            // With n matches and no capture groups, Split returns n+1 pieces, and a piece is empty
            // where a mention starts or ends the text; piece i is therefore always followed by
            // match i.
            string[] textInBetween = Regex.Split(text, MentionPattern);

            for (int i = 0; i < textInBetween.Length; i++)
            {
                if (!string.IsNullOrEmpty(textInBetween[i]))
                {
                    AddTextToContainer(textInBetween[i], convertedContent);
                }

                // The last piece has no mention after it, so this check stops at i ==
                // matches.Length.
                if (matches.Length > i)
                {
                    AddPlaceholder(matches[i].Value, convertedContent);
                }
            }

            return convertedContent;
        }

        private void AddPlaceholder(string mentionTagContent, List<IAbstractMarkupData> convertedContent)
        {
            // Every "[" and "]" is removed and spaces are trimmed, so "[@Team]" shows as "@Team".
            string displayText = mentionTagContent.Replace("[", "").Replace("]", "").Trim();
            IPlaceholderTag placeholderTag = _garletorFrameworkService.CreatePlaceholder(displayText);
            placeholderTag.Properties.DisplayText = displayText;
            // The untouched bracketed mention is kept under this metadata key, spelled exactly as
            // written here.
            placeholderTag.Properties.SetMetaData("MentionsPlacehoder", mentionTagContent);
            convertedContent.Add(placeholderTag);
        }

        private void AddTextToContainer(string textContent, List<IAbstractMarkupData> convertedContent)
        {
            // Empty text adds nothing to the list, which matches the check ConvertText already
            // makes.
            if (string.IsNullOrEmpty(textContent))
            {
                return;
            }
            convertedContent.Add(_garletorFrameworkService.CreateText(textContent));
        }
    }
}
