/*
 * Dispatches each kind of slide element to its processor. Elements call back the Visit method for
 * their own kind, and each method forwards to one processor. For groups and graphic frames the
 * visitor passes itself along. This lets elements nested inside them be dispatched through the
 * same four processors.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;

    internal class SlideContentVisitor
    {
        private readonly IllustrationWithTextBoxProcessor _illustrationWithTextBoxProcessor;
        private readonly IllustrationWithoutTextBoxProcessor _illustrationWithoutTextBoxProcessor;
        private readonly GroupProcessor _groupProcessor;
        private readonly GraphicFrameProcessor _graphicFrameProcessor;

        public SlideContentVisitor(IllustrationWithTextBoxProcessor illustrationWithTextBoxProcessor, IllustrationWithoutTextBoxProcessor illustrationWithoutTextBoxProcessor, GroupProcessor groupProcessor, GraphicFrameProcessor graphicFrameProcessor)
        {
            _illustrationWithTextBoxProcessor = illustrationWithTextBoxProcessor;
            _illustrationWithoutTextBoxProcessor = illustrationWithoutTextBoxProcessor;
            _groupProcessor = groupProcessor;
            _graphicFrameProcessor = graphicFrameProcessor;
        }

        public void VisitIllustrationWithTextBox(IllustrationWithTextBox illustrationWithTextBox)
        {
            _illustrationWithTextBoxProcessor.ProcessIllustrationWithTextBox(illustrationWithTextBox);
        }

        public void VisitIllustrationWithoutTextBox(IllustrationWithoutTextBox illustrationWithoutTextBox)
        {
            _illustrationWithoutTextBoxProcessor.ProcessIllustrationWithoutTextBox(illustrationWithoutTextBox);
        }

        /// <summary>
        /// Passing this visitor lets the group processor visit the group's children, which may
        /// include further groups, with the same routing.
        /// </summary>
        public void VisitGroup(Group group)
        {
            _groupProcessor.ProcessGroup(group, this);
        }

        /// <summary>
        /// As with groups, the visitor is handed on so content inside the frame is dispatched the
        /// same way.
        /// </summary>
        public void VisitGraphicFrame(GraphicFrame graphicFrame)
        {
            _graphicFrameProcessor.Process(graphicFrame, this);
        }
    }
}
