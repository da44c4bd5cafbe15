using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    /// <summary>
    /// A suggestion shown in the suggestion window: the text shown, and the content that accepting it inserts
    /// (<see cref="MarkupDataContainer"/>: for a text, the part of it the user has not typed yet).
    /// </summary>
    public class SuggestionData
    {
        private IAbstractMarkupDataContainer _markupDataContainer;
        private EditingContext _context;

        public SuggestionData()
        {
            SuggestionDataType = SuggestionDataType.TextOnly;
            SourceMarkupNodes = new List<IAbstractContentNode>();
        }

        public SuggestionData(string text, EditingContext context) : this()
        {
            SetText(text, context);
        }

        public SuggestionData(string text, double priority, EditingContext context) : this(text, context)
        {
            Priority = priority;
        }

        /// <summary>
        /// The text shown in the list, and matched against what the user types.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Lower values come first.
        /// </summary>
        public double Priority { get; set; }

        /// <summary>
        /// The index of the suggestion's icon in <see cref="IntellisenseIcons.ImageList"/>.
        /// </summary>
        public int ImageIndex { get; set; }

        public SuggestionDataType SuggestionDataType { get; set; }

        /// <summary>
        /// Whether the suggestion has a text to show and insert.
        /// </summary>
        public bool IsTextOnly => !string.IsNullOrEmpty(Text);

        public string ToolTipText => Text ?? string.Empty;

        /// <summary>
        /// Where the term a suggestion comes from starts in the source text.
        /// </summary>
        public int SourceStartPosition { get; set; }

        /// <summary>
        /// The source content a tag suggestion matches, if any.
        /// </summary>
        public ContentRange MatchingSourceRange { get; set; }

        /// <summary>
        /// The source nodes a tag suggestion copies.
        /// </summary>
        public IList<IAbstractContentNode> SourceMarkupNodes { get; }

        /// <summary>
        /// The content accepting the suggestion inserts: for a text set with <see cref="SetText"/>, the part of it after
        /// what the user has typed of it when it is read (typing goes on while the suggestion is shown).
        /// </summary>
        public IAbstractMarkupDataContainer MarkupDataContainer
        {
            get => _markupDataContainer ?? TextContainer(_context != null ? _context.GetCompletion(Text) : Text);
            set => _markupDataContainer = value;
        }

        /// <summary>
        /// Sets the text, whose content to insert is the part of it after what is typed in the context.
        /// </summary>
        public void SetText(string text, EditingContext context)
        {
            Text = text;
            _context = context;
            _markupDataContainer = null;
        }

        private static IAbstractMarkupDataContainer TextContainer(string text)
        {
            var container = new MarkupDataContainer();
            if (!string.IsNullOrEmpty(text))
            {
                var factory = new DocumentItemFactory();
                container.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties(text)));
            }
            return container;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
