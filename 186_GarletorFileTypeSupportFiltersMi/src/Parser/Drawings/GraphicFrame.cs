/*
 * Holds what one graphic frame on a slide contains, which is at most one each of diagram, chart,
 * table and embedded object, and hands itself to a SlideContentVisitor for processing.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.EmbeddedFiles;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Tables;

    internal class GraphicFrame : PowerPointIllustration
    {
        public Diagram Diagram { get; set; }

        public Chart Chart { get; set; }

        public Table Table { get; set; }

        public EmbeddedObject EmbeddedObject { get; set; }

        /// <summary>
        /// True only when none of the four contents was set; GraphicFrameProcessor uses this to
        /// skip illustration properties for a frame with nothing in it.
        /// </summary>
        public bool IsEmpty => Diagram == null && Chart == null && Table == null && EmbeddedObject == null;

        public override void  AcceptVisitor(SlideContentVisitor visitor)
        {
            visitor.VisitGraphicFrame(this);
        }
    }
}
