/*
 * Builds a GraphicFrame illustration from the base builder's common fields plus any chart,
 * diagram, timeline or slicer that was set. Build copies the shared fields and position, then
 * attaches each content object that is non-null and sets Type to match it. The checks run in the
 * order chart, diagram, timeline, slicer. If several are set, all are attached, but Type ends up
 * as the last one in that order: a chart and a slicer together give Type Slicer. The type recorded
 * through OfType is not used here, and Type is only assigned when at least one of the four is set.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings.Builders
{
    internal class GraphicFrameBuilder : IllustrationBuilder
    {
        private Chart _chart;
        private Diagram _diagram;
        private Timeline _timeline;
        private TableSlicer _slicer;

        /// <summary>
        /// The inherited flag becomes ParentIllustrationIsHidden on the built frame.
        /// </summary>
        public GraphicFrameBuilder(bool inheritedHiddenState)
        {
            parentIsHidden = inheritedHiddenState;
        }

        /// <summary>
        /// These setters return GraphicFrameBuilder so they can be chained. The base With methods
        /// return IllustrationBuilder, so calling one of those first loses access to these without
        /// a cast.
        /// </summary>
        public GraphicFrameBuilder WithChart(Chart chart)
        {
            _chart = chart;
            return this;
        }

        public GraphicFrameBuilder WithDiagram(Diagram diagram)
        {
            _diagram = diagram;
            return this;
        }

        public GraphicFrameBuilder WithTimeline(Timeline timeline)
        {
            _timeline = timeline;
            return this;
        }

        public GraphicFrameBuilder WithSlicer(TableSlicer slicer)
        {
            _slicer = slicer;
            return this;
        }
        
        public override Illustration Build()
        {
            var graphicFrame  = new GraphicFrame
            {
                Id = id,
                Name = name,
                Position = BuildPosition(),
                AlternativeTextTitle = alternativeTextTitle,
                AlternativeTextDescription = alternativeTextDescription,
                Hyperlink = illustrationHyperlink,
                FileName = fileName,
                IsHidden = isHidden,
                ParentIllustrationIsHidden = parentIsHidden
            };
            if (_chart != null)
            {
                graphicFrame.Chart = _chart;
                graphicFrame.Type = IllustrationType.Chart;
            }

            if (_diagram != null)
            {
                graphicFrame.Diagram = _diagram;
                // The diagram gets a back-reference to the frame that now holds it.
                graphicFrame.Diagram.ParentFrame = graphicFrame;
                graphicFrame.Type = IllustrationType.Diagram;
            }

            if (_timeline != null)
            {
                graphicFrame.Timeline = _timeline;
                graphicFrame.Type = IllustrationType.Timeline;
            }

            if (_slicer != null)
            {
                graphicFrame.Slicer = _slicer;
                graphicFrame.Type = IllustrationType.Slicer;
            }

            return graphicFrame;
        }
    }
}
