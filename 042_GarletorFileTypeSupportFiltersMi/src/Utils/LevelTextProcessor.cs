/*
 * Turns a numbering level's text into paragraph content. After passing the text through the
 * conversion service, it splits it at each "%1" to "%9" marker. The text between markers is added
 * as text items and each marker as a placeholder. The placeholder keeps the marker as its text
 * equivalent, so the level number can be written back. Empty pieces before, between or after
 * markers add nothing.
 */
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Numbering;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Utils
{
    /// <summary>
    /// The text of a numbering level ("Chapter %1.") as a paragraph: its words as text, and each
    /// place of a level's number ("%1") as a placeholder that keeps it, so the writer writes it
    /// back (see NumberingContentDocxTextExtractorVisitor).
    /// </summary>
    internal class LevelTextProcessor
    {
        /// <summary>
        /// Matches a percent sign and a single digit from 1 to 9; in "%10" only "%1" matches, and
        /// "0" stays text.
        /// </summary>
        private static readonly Regex LevelIndexRegex = new Regex("%[1-9]", RegexOptions.Compiled);

        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly DocxTextConversionService _docxTextConversionService;

        public LevelTextProcessor(GarletorFrameworkService garletorFrameworkService, DocxTextConversionService docxTextConversionService)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _docxTextConversionService = docxTextConversionService;
        }

        public virtual void PrepareForOutput(NumberingLevel levelInfo, IParagraph paragraph)
        {
            // A null level text is treated as empty, which adds nothing to the paragraph.
            var text = _docxTextConversionService.ConvertForward(levelInfo.Text ?? string.Empty);
            var textStart = 0;
            // Example: "Chapter %1." adds the text "Chapter ", a placeholder for "%1", and then
            // the text ".".
            foreach (Match levelIndex in LevelIndexRegex.Matches(text))
            {
                AddText(paragraph, text.Substring(textStart, levelIndex.Index - textStart));
                paragraph.Add(CreateLevelIndexPlaceholder(levelIndex.Value));
                textStart = levelIndex.Index + levelIndex.Length;
            }

            AddText(paragraph, text.Substring(textStart));
        }

        private IPlaceholderTag CreateLevelIndexPlaceholder(string levelIndex)
        {
            // The tag content gets only the digit, the marker without its percent sign, formatted
            // into the placeholder tag pattern.
            var placeholder = _garletorFrameworkService.CreatePlaceholder(string.Format(NumberingConstants.PlaceholderTag, levelIndex.Substring(1)));
            placeholder.Properties.DisplayText = NumberingConstants.PlaceholderName;
            placeholder.Properties.TextEquivalent = levelIndex;
            return placeholder;
        }

        private void AddText(IParagraph paragraph, string text)
        {
            if (text.Length > 0)
            {
                paragraph.Add(_garletorFrameworkService.CreateText(text));
            }
        }
    }
}
