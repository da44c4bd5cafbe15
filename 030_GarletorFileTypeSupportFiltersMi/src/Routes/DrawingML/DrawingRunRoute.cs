/*
 * Reads one run at a time: rPr and its children go into a run properties builder, text inside t
 * elements is converted and buffered, and at the run end tag the text becomes content items in the
 * drawing text. Unformatted runs are added as they are; formatted ones are wrapped in a tag pair
 * from the merger and merged with the previous formatted run when that one is still last in the
 * container.
 */
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML
{
    /// <summary>
    /// Reads a text run (a:r): its run properties and its text. At the run's end its text goes
    /// into the drawing text, inside a formatting tag pair when the run has properties of its own;
    /// a run that formats like the one before it is merged with it.
    /// </summary>
    internal class DrawingRunRoute : IRoute<Entity>
    {
        private readonly DrawingTextContext _drawingTextContext;
        private readonly DrawingRunPropertiesTagPairMerger _tagPairMerger;
        private readonly DrawingRunPropertiesEntityFilter _runPropertiesEntityFilter;
        private readonly ISpecialCharactersConvertor _specialCharactersConvertor;
        private readonly ITextConversionService _textConversionService;
        /// <summary>
        /// Converted text of every t element in the current run, in order.
        /// </summary>
        private readonly StringBuilder _text = new StringBuilder();
        private DrawingRunPropertiesBuilder _runPropertiesBuilder;
        /// <summary>
        /// True only between a t start tag and its end, the only place text is kept.
        /// </summary>
        private bool _isInText;

        public DrawingRunRoute(DrawingTextContext drawingTextContext, DrawingRunPropertiesTagPairMerger tagPairMerger,
            DrawingRunPropertiesEntityFilter runPropertiesEntityFilter, ISpecialCharactersConvertor specialCharactersConvertor,
            ITextConversionService textConversionService)
        {
            _drawingTextContext = drawingTextContext;
            _tagPairMerger = tagPairMerger;
            _runPropertiesEntityFilter = runPropertiesEntityFilter;
            _specialCharactersConvertor = specialCharactersConvertor;
            _textConversionService = textConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            // Inside the run configuration this route takes every entity; Handle sorts them out.
            return true;
        }

        public void Handle(Entity entity)
        {
            if (entity.LocalNameIs("r") && entity.IsEndTag())
            {
                OutputRun();
                return;
            }

            // While rPr is open each entity goes to the builder until it reports itself complete.
            if (_runPropertiesBuilder != null && !_runPropertiesBuilder.IsComplete)
            {
                _runPropertiesBuilder.Add(entity);
                return;
            }

            if (entity.LocalNameIs("rPr") && entity.IsStartOrEmptyTag())
            {
                _runPropertiesBuilder = new DrawingRunPropertiesBuilder();
                _runPropertiesBuilder.Add(entity);
                return;
            }

            if (entity.LocalNameIs("t"))
            {
                // A start tag turns text gathering on; any other t tag turns it off.
                _isInText = entity.IsStartTag();
                return;
            }

            if (_isInText && entity.IsTextOrWhitespace())
            {
                _text.Append(_textConversionService.ConvertForward(entity.Value));
            }
        }

        private void OutputRun()
        {
            var runProperties = _runPropertiesBuilder?.Build() ?? new DrawingRunProperties();
            var text = _text.ToString();
            // State is reset before any early return, so the next run starts with no builder, no
            // text and gathering off.
            _runPropertiesBuilder = null;
            _isInText = false;
            _text.Clear();

            var content = _specialCharactersConvertor.ConvertText(text);
            // An empty run adds nothing and leaves the previous tag pair set, so it doesn't keep
            // the runs around it from merging.
            if (content.Count == 0)
            {
                return;
            }

            if (runProperties.IsEmpty)
            {
                content.ForEach(_drawingTextContext.Add);
                // Clearing it keeps the next formatted run from merging across this plain text.
                _drawingTextContext.PreviousFormattingTagPair = null;
                return;
            }

            runProperties.RunPropertiesEntity = _runPropertiesEntityFilter.Filter(runProperties.RunPropertiesEntity);
            var formattingTagPair = _tagPairMerger.BuildFormattingTagPair(runProperties);
            content.ForEach(formattingTagPair.TagPair.Add);
            AddFormattingTagPair(formattingTagPair);
        }

        /// <summary>
        /// Merges the run's tag pair with the tag pair before it when that one ends the drawing
        /// text read so far, else adds it after.
        /// </summary>
        private void AddFormattingTagPair(FormattingTagPair<DrawingRunProperties> formattingTagPair)
        {
            var container = _drawingTextContext.GetBaseContainer();
            var previousTagPair = _drawingTextContext.PreviousFormattingTagPair;
            // The reference check fails when anything, such as a break placeholder or plain text,
            // was added after the previous tag pair. Two bold runs in a row, for example, end up
            // as one bold tag pair holding both texts.
            if (previousTagPair != null && ReferenceEquals(container.LastOrDefault(), previousTagPair.TagPair)
                && _tagPairMerger.TryMergeAdjacentTagPairs(previousTagPair, formattingTagPair, out var mergedTagPair))
            {
                container.Remove(previousTagPair.TagPair);
                container.Add(mergedTagPair.TagPair);
                _drawingTextContext.PreviousFormattingTagPair = mergedTagPair;
                return;
            }

            container.Add(formattingTagPair.TagPair);
            _drawingTextContext.PreviousFormattingTagPair = formattingTagPair;
        }
    }
}
