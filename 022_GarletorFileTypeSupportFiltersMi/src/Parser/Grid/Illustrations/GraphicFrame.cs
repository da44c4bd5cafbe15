/*
 * Illustration frame that can carry a chart, a diagram, a timeline or a slicer, each null unless
 * set; visiting passes the whole frame to the visitor's graphic frame method.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations
{
    internal class GraphicFrame : Illustration
    {
        public Chart Chart { get; set; }

        public Diagram Diagram { get; set; }

        public Timeline Timeline { get; set; }

        public TableSlicer Slicer { get; set; }

        public override void AcceptVisitor(SheetVisitor visitor)
        {
            visitor.VisitGraphicFrame(this);
        }
    }
}
