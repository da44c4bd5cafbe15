using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML
{
    /// <summary>
    /// The DrawingML text being read: the container its content goes into, where its paragraphs
    /// start and end in the part, the paragraph properties read for each paragraph and the last
    /// formatting tag pair, which the next run's formatting may merge with.
    /// </summary>
    internal class DrawingTextContext
    {
        private readonly List<List<Entity>> _paragraphProperties = new List<List<Entity>>();
        private IAbstractMarkupDataContainer _baseContainer;

        /// <summary>
        /// Where the first paragraph of the text starts in the part, or null before it.
        /// </summary>
        public int? ParagraphStartPosition { get; set; }

        /// <summary>
        /// Where the last paragraph read so far ends in the part, or null before it.
        /// </summary>
        public int? ParagraphEndPosition { get; set; }

        public FormattingTagPair<DrawingRunProperties> PreviousFormattingTagPair { get; set; }

        /// <summary>
        /// The paragraph properties entities (a:pPr and what it holds) of each paragraph read, in
        /// order.
        /// </summary>
        public IList<List<Entity>> ParagraphProperties => _paragraphProperties;

        /// <summary>
        /// The paragraph properties entities of the paragraph being read.
        /// </summary>
        public List<Entity> CurrentParagraphProperties => _paragraphProperties.Count == 0 ? null : _paragraphProperties[_paragraphProperties.Count - 1];

        /// <summary>
        /// Starts a text whose content goes into the given container.
        /// </summary>
        public virtual void PrepareNewDrawingText(IAbstractMarkupDataContainer baseContainer)
        {
            _baseContainer = baseContainer;
            ParagraphStartPosition = null;
            ParagraphEndPosition = null;
            PreviousFormattingTagPair = null;
            _paragraphProperties.Clear();
        }

        public virtual IAbstractMarkupDataContainer GetBaseContainer()
        {
            return _baseContainer;
        }

        public virtual void Add(IAbstractMarkupData markupData)
        {
            _baseContainer.Add(markupData);
        }

        /// <summary>
        /// Starts the paragraph properties of a new paragraph.
        /// </summary>
        public virtual void AddNewParagraphProperties()
        {
            _paragraphProperties.Add(new List<Entity>());
        }

        public virtual void AddToCurrentParagraphProperties(Entity entity)
        {
            if (_paragraphProperties.Count == 0)
            {
                AddNewParagraphProperties();
            }

            CurrentParagraphProperties.Add(entity);
        }
    }
}
