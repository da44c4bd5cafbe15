/*
 * Holds shared state for slide layout writing: the slide layout paths to process and whether any
 * slide layout paragraph units were found.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideLayouts
{
    internal class SlideLayoutsWriterContext
    {
        public List<string> RelativeSlideLayoutPaths { get; private set; }
        public bool FoundSlideLayoutParagraphUnits { get; set; }

        public SlideLayoutsWriterContext()
        {
            RelativeSlideLayoutPaths = new List<string>();
        }
    }
}
