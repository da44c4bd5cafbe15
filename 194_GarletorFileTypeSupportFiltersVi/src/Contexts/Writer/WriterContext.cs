using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Services.Writer.Comments;
using Garletor.FileTypeSupport.Filters.Visio.Settings;

namespace Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer
{
    /// <summary>
    /// What the writer writes into: the drawing, the page or master and the shape of the paragraph unit being
    /// written, the languages and settings of the file, the hard line breaks around the unit, the rows of character
    /// properties the shape's translation uses and the comments made on the translation.
    /// </summary>
    internal class WriterContext
    {
        /// <summary>
        /// The shapes whose text has been started anew; a shape's text is emptied once, before its first paragraph.
        /// </summary>
        private readonly HashSet<Shape> _shapesWithTextStarted = new HashSet<Shape>();

        private readonly Stack<Char> _characterProperties = new Stack<Char>();

        private readonly List<Comment> _comments = new List<Comment>();

        public WriterContext()
        {
            Settings = new VisioSettings();
            SourceLanguageCultureInfo = CultureInfo.InvariantCulture;
            TargetLanguageCultureInfo = CultureInfo.InvariantCulture;
        }

        public VisioSettings Settings { get; set; }

        public CultureInfo SourceLanguageCultureInfo { get; set; }

        public CultureInfo TargetLanguageCultureInfo { get; set; }

        public Diagram CurrentDiagram { get; private set; }

        public Page CurrentPage { get; private set; }

        public Master CurrentMaster { get; private set; }

        public Shape CurrentShape { get; private set; }

        public int HardLineBreaksBeforeParagraph { get; set; }

        public int HardLineBreaksAfterParagraph { get; set; }

        public IEnumerable<Comment> Comments => _comments;

        /// <summary>
        /// Each paragraph unit starts in the drawing alone; its page or master and shape are found from its metadata.
        /// </summary>
        public void PrepareDiagram(Diagram diagram)
        {
            CurrentDiagram = diagram;
            CurrentPage = null;
            CurrentMaster = null;
            CurrentShape = null;
        }

        public void PrepareMaster(Master master)
        {
            CurrentMaster = master;
        }

        public void PreparePage(Page page)
        {
            CurrentPage = page;
        }

        /// <summary>
        /// The shape becomes the one written into. Its text is left as it is until its first paragraph of text is
        /// written (see <see cref="StartShapeText"/>): a shape whose text is not translated keeps it.
        /// </summary>
        public void PrepareShapeText(Shape shape)
        {
            if (shape != CurrentShape)
            {
                _characterProperties.Clear();
            }
            CurrentShape = shape;
        }

        /// <summary>
        /// Empties the current shape's text before its first translated paragraph is written; later paragraphs
        /// follow it.
        /// </summary>
        public void StartShapeText()
        {
            if (_shapesWithTextStarted.Add(CurrentShape))
            {
                CurrentShape.Text.Value.Clear();
                _characterProperties.Clear();
            }
        }

        public void InitializeHardLineBreaksFlags()
        {
            HardLineBreaksBeforeParagraph = 0;
            HardLineBreaksAfterParagraph = 0;
        }

        public void PreserveCharacterPropertiesIntoStack(Char characterProperties)
        {
            _characterProperties.Push(characterProperties);
        }

        /// <summary>
        /// The row of character properties of the index that the current shape's translation took last, or null.
        /// </summary>
        public Char GetCharacterPropertiesBy(int characterPropertiesId)
        {
            return _characterProperties.FirstOrDefault(characterProperties => characterProperties.IX == characterPropertiesId);
        }

        /// <summary>
        /// The rows of character properties the current shape's translation took, the last first.
        /// </summary>
        public IEnumerable<Char> PreservedCharacterProperties => _characterProperties;

        public void AddComment(Comment comment)
        {
            _comments.Add(comment);
        }
    }
}
