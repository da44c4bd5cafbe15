using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Hyperlinks
{
    /// <summary>
    /// A hyperlink of a sheet: the cells it covers, its sheet, its relationship (for a link out of
    /// the workbook), the target that relationship gives (an e-mail address or another address)
    /// and its screen tip.
    /// </summary>
    internal class Hyperlink : IGridElement, ISheetElement
    {
        private Relationship _relationship = new Relationship();

        public IHyperlinkReference Reference { get; private set; }

        public CellReference TopLeftCellReference => Reference.CoveredCells.StartCell;

        public string SheetRelativePath { get; set; }

        public bool IsHidden { get; set; }

        public string Tooltip { get; set; }

        /// <summary>
        /// Setting the relationship also sets the target from it: an e-mail target gives an
        /// e-mail address, any other target an external address, an empty one none.
        /// </summary>
        public Relationship Relationship
        {
            get { return _relationship; }
            set
            {
                _relationship = value ?? new Relationship();
                var target = _relationship.TargetWithUrlEscapes;
                if (string.IsNullOrEmpty(target))
                {
                    Uri = null;
                    return;
                }

                Uri = EmailUri.TryParse(target, out var emailUri) ? emailUri : new ExternalUri(target);
            }
        }

        /// <summary>
        /// The target of a link out of the workbook, or null for a link within it.
        /// </summary>
        public IHyperlinkUri Uri { get; set; }

        /// <summary>
        /// The cells of a ref value: one cell ("A1") or a range ("A1:B2").
        /// </summary>
        public static IHyperlinkReference ParseReference(string reference)
        {
            return new CellRangeReference(CellRange.TryParse(reference, out var range)
                ? range
                : new CellRange(CellReference.FromFullReference(reference), CellReference.FromFullReference(reference)));
        }

        public void SetReference(string reference)
        {
            Reference = ParseReference(reference);
        }

        public void AcceptVisitor(SheetVisitor visitor)
        {
            visitor.VisitHyperlink(this);
        }

        private sealed class CellRangeReference : IHyperlinkReference
        {
            public CellRangeReference(CellRange coveredCells)
            {
                CoveredCells = coveredCells;
            }

            public CellRange CoveredCells { get; }

            public override bool Equals(object obj)
            {
                return obj is IHyperlinkReference other && CoveredCells.Equals(other.CoveredCells);
            }

            public override int GetHashCode()
            {
                return CoveredCells.GetHashCode();
            }
        }
    }
}
