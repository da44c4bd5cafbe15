using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// The print of a translatable document, as the print preview shows it: a row for each segment pair, its number,
    /// its source text and its target text side by side (tags left out), as many rows a page as fit.
    /// </summary>
    public class TranslatableDocumentPrintDocument : PrintDocument
    {
        private const int NumberWidth = 40;
        private const int Padding = 4;
        private readonly TranslatableDocument _document;
        private List<string[]> _rows;
        private int _next;
        private Font _font;

        public TranslatableDocumentPrintDocument(TranslatableDocument document)
        {
            _document = document;
            DocumentName = document.Descriptor.Name;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            var source = _document.NativeBilingualDocument?.Source;
            _rows = _document.TargetSegments.Select(target => new[]
            {
                target.Segment.Properties.Id.Id,
                source == null ? string.Empty : TextOf(DocumentStructureHelper.GetSourceSegmentNode(source, target)?.Segment),
                TextOf(target.Segment)
            }).ToList();
            _next = 0;
            _font = new Font(FontFamily.GenericSansSerif, 9);
        }

        /// <summary>
        /// Prints the rows from the next one on while they fit (at least one a page); more pages follow while rows are left.
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            var bounds = e.MarginBounds;
            var textWidth = (bounds.Width - NumberWidth) / 2;
            var x = new[] { bounds.Left, bounds.Left + NumberWidth, bounds.Left + NumberWidth + textWidth };
            var widths = new[] { NumberWidth, textWidth, textWidth };
            float y = bounds.Top;
            var printed = 0;
            while (_next < _rows.Count)
            {
                var row = _rows[_next];
                var height = Enumerable.Range(0, 3).Max(column => e.Graphics.MeasureString(row[column], _font, widths[column] - Padding).Height) + 2 * Padding;
                if (printed > 0 && y + height > bounds.Bottom)
                {
                    break;
                }
                for (var column = 0; column < 3; column++)
                {
                    e.Graphics.DrawString(row[column], _font, Brushes.Black, new RectangleF(x[column], y + Padding, widths[column] - Padding, height - Padding));
                }
                y += height;
                e.Graphics.DrawLine(Pens.Gray, bounds.Left, y, bounds.Right, y);
                printed++;
                _next++;
            }
            e.HasMorePages = _next < _rows.Count;
        }

        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
            _font?.Dispose();
            _font = null;
        }

        private static string TextOf(ISegment segment)
        {
            return segment == null ? string.Empty : string.Concat(segment.AllSubItems.OfType<IText>().Select(text => text.Properties.Text));
        }
    }
}
