/*
 * Turns a comment's runs into one markup container. Plain runs become converted text, formatted
 * runs become tag pairs holding their text, and two consecutive formatted runs become one tag pair
 * when the merger allows it. The merger's formatting properties are cleared at the start of each
 * comment, before any run is read.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
    /// <summary>
    /// Builds the markup of a comment's text: a run without properties as plain text, a run with
    /// properties in a content formatting tag pair, adjacent tag pairs merged where they format
    /// alike.
    /// </summary>
    internal class CommentContainerBuilder
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly RunPropertiesTagPairMerger _runPropertiesTagPairMerger;
        private readonly TextToAbstractMarkupDataConverter _textToAbstractMarkupDataConverter;

        /// <summary>
        /// The tag pairs come from the merger, which builds them with the content formatting tag
        /// pair builder.
        /// </summary>
        public CommentContainerBuilder(GarletorFrameworkService garletorFrameworkService, CfTagPairBuilder cfTagPairBuilder,
            RunPropertiesTagPairMerger runPropertiesTagPairMerger, TextToAbstractMarkupDataConverter textToAbstractMarkupDataConverter)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _runPropertiesTagPairMerger = runPropertiesTagPairMerger;
            _textToAbstractMarkupDataConverter = textToAbstractMarkupDataConverter;
        }

        public CommentContainer BuildContainer(CommentItem commentItem)
        {
            var container = _garletorFrameworkService.CreateContainer();
            _runPropertiesTagPairMerger.ClearFormattingProperties();
            FormattingTagPair<RunProperties> previousTagPair = null;
            foreach (var run in commentItem.Runs)
            {
                // Empty runs are skipped before previousTagPair is touched, so an empty run
                // between two formatted runs does not stop them from merging.
                if (string.IsNullOrEmpty(run.Text))
                {
                    continue;
                }

                // Null or empty properties mean plain text. The merger may also return null, and
                // that case is handled the same way below.
                var formattingTagPair = run.RunProperties == null || run.RunProperties.IsEmpty
                    ? null
                    : _runPropertiesTagPairMerger.BuildFormattingTagPair(run.RunProperties);
                if (formattingTagPair == null)
                {
                    // Plain text breaks the chain, so a later tag pair is never merged across it.
                    previousTagPair = null;
                    AddText(run.Text, run.RunProperties?.FontName, container);
                    continue;
                }

                // The run's text is put into its own tag pair before any merge is attempted.
                AddText(run.Text, run.RunProperties.FontName, formattingTagPair.TagPair);
                // A merge is tried only when the container's last item is the previous tag pair
                // itself, compared by reference.
                if (previousTagPair != null && container.Count > 0 && container[container.Count - 1] == previousTagPair.TagPair &&
                    _runPropertiesTagPairMerger.TryMergeAdjacentTagPairs(previousTagPair, formattingTagPair, out var mergedTagPair))
                {
                    // The merged pair becomes the previous one, so a following run with matching
                    // formatting can merge into it as well.
                    previousTagPair = mergedTagPair;
                    container.Add(mergedTagPair.TagPair);
                    continue;
                }

                // Otherwise this pair starts a new chain for the runs that follow.
                previousTagPair = formattingTagPair;
                container.Add(formattingTagPair.TagPair);
            }

            return new CommentContainer(container);
        }

        /// <summary>
        /// The run's font name goes to the converter along with the text, and every item the
        /// converter returns is added in order.
        /// </summary>
        private void AddText(string text, string fontName, IAbstractMarkupDataContainer container)
        {
            foreach (var markupData in _textToAbstractMarkupDataConverter.ConvertText(text, fontName))
            {
                container.Add(markupData);
            }
        }
    }
}
