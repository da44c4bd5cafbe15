using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML
{
    /// <summary>
    /// The diagram paragraph units the writer puts back into the diagram data model files, in the
    /// order they were read; those that carry the alternative text or hyperlink of a diagram's
    /// non-visual properties are kept apart, for the routes that update those attributes.
    /// </summary>
    internal class DiagramWriterContext : ISequencedFilesWriterContext, IWriterContext
    {
        private const string AlternativeTextAndHyperlinkPositionKey = "AltTextAndHyperlinkEntityPosition";

        private readonly IDictionary<string, string> _originalAndFallbackDataModelFilePairs;
        private readonly List<IParagraphUnit> _alternativeTextAndHyperlinkParagraphs;
        private List<IParagraphUnit> _paragraphs;
        private bool _paragraphsCollectionChanged;

        public DiagramWriterContext()
        {
            _originalAndFallbackDataModelFilePairs = new Dictionary<string, string>();
            _paragraphs = new List<IParagraphUnit>();
            _alternativeTextAndHyperlinkParagraphs = new List<IParagraphUnit>();
        }

        public string CurrentProcessedFile { get; private set; }

        public IParagraphUnit CurrentProcessedParagraph { get; private set; }

        public IParagraphUnit CurrentParagraphUnit => CurrentProcessedParagraph;

        public IEnumerable<IParagraphUnit> ParagraphUnits
        {
            get
            {
                if (_paragraphsCollectionChanged)
                {
                    OrderParagraphsByInitialOrder();
                }

                return _paragraphs;
            }
        }

        public virtual IEnumerable<IParagraphUnit> AlternativeTextAndHyperlinkParagraphs => _alternativeTextAndHyperlinkParagraphs;

        /// <summary>
        /// A unit that carries the position of a non-visual properties entity is an alternative
        /// text or hyperlink of the diagram; every other unit is diagram text.
        /// </summary>
        public virtual void AddParagraphUnit(IParagraphUnit paragraph)
        {
            if (paragraph.Properties.Contexts != null && paragraph.DefaultContextContainsMetadata(AlternativeTextAndHyperlinkPositionKey))
            {
                _alternativeTextAndHyperlinkParagraphs.Add(paragraph);
                return;
            }

            _paragraphs.Add(paragraph);
            _paragraphsCollectionChanged = true;
        }

        public void SetCurrentProcessedFile(string file)
        {
            CurrentProcessedFile = file;
        }

        public void SetCurrentProcessedParagraphUnit(IParagraphUnit paragraph)
        {
            CurrentProcessedParagraph = paragraph;
        }

        public virtual void AddOriginalAndFallbackDataModelFilePair(string originalFile, string fileInFallback)
        {
            _originalAndFallbackDataModelFilePairs[originalFile] = fileInFallback;
        }

        public virtual IEnumerable<KeyValuePair<string, string>> GetOriginalAndFallbackDataModelFilePairs()
        {
            return _originalAndFallbackDataModelFilePairs;
        }

        private void OrderParagraphsByInitialOrder()
        {
            _paragraphsCollectionChanged = false;
            // If any paragraph lacks contexts, the order is left unchanged, since the initial-order
            // metadata cannot be read for it.
            if (_paragraphs.Any(paragraph => paragraph.Properties.Contexts == null))
            {
                return;
            }

            // OrderBy is a stable sort: equal keys keep their insertion order. A missing or
            // unparsable order becomes -1 and sorts first.
            _paragraphs = _paragraphs
                .OrderBy(paragraph => int.TryParse(paragraph.GetDefaultContextMetadata("DiagramParagraphInitialOrder"), out var initialOrder) ? initialOrder : -1)
                .ToList();
        }
    }
}
