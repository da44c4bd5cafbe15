using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Aspose.Diagram;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Visio.Settings;

namespace Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser
{
    /// <summary>
    /// Where the parser is in the drawing: the page or master being read, the shape being read with the shapes that
    /// group it, the fonts the drawing names, and the settings and source language of the file.
    /// </summary>
    internal class VisioParserContext
    {
        private readonly Dictionary<int, string> _diagramFonts = new Dictionary<int, string>();

        /// <summary>
        /// The shapes that group the current shape, the nearest on top.
        /// </summary>
        private readonly Stack<Shape> _parentShapes = new Stack<Shape>();

        public VisioParserContext()
        {
            Settings = new VisioSettings();
        }

        public VisioSettings Settings { get; set; }

        public Language SourceLanguage { get; set; }

        /// <summary>
        /// The shape being read, or null while page or master level elements are read.
        /// </summary>
        public Shape CurrentShape { get; set; }

        /// <summary>
        /// The ID of the page being read, as text; null while a master or the document is read.
        /// </summary>
        public string CurrentPageId { get; set; }

        /// <summary>
        /// The ID of the master being read, as text; null while a page or the document is read.
        /// </summary>
        public string CurrentMasterId { get; set; }

        public void AddToDiagramFonts(int fontId, string fontName)
        {
            _diagramFonts[fontId] = fontName;
        }

        /// <summary>
        /// The name of the font of the ID, or null where the drawing names no such font.
        /// </summary>
        public string GetDiagramFontName(int fontId)
        {
            return _diagramFonts.TryGetValue(fontId, out var fontName) ? fontName : null;
        }

        /// <summary>
        /// The shape becomes the current one; the one it replaces (its group) is kept until the shape is left.
        /// </summary>
        public void EnterShape(Shape shape)
        {
            if (CurrentShape != null)
            {
                _parentShapes.Push(CurrentShape);
            }
            CurrentShape = shape;
        }

        public void LeaveShape()
        {
            CurrentShape = _parentShapes.Any() ? _parentShapes.Pop() : null;
        }

        /// <summary>
        /// The IDs of the shapes that group the current shape, the nearest first, joined by commas; empty for a shape
        /// of the page or master itself.
        /// </summary>
        public string GetParentShapesIds()
        {
            return string.Join(Constants.MetadataConstants.CommaSeparator, _parentShapes.Select(shape => shape.ID.ToString(CultureInfo.InvariantCulture)));
        }
    }
}
