/*
 * Shared state for slide-master writing: the list of part paths to process and a flag recording
 * whether any slide-master paragraph unit was found.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideMasters
{
    internal class SlideMastersWriterContext
    {
        public List<string> RelativeSlideMasterPaths { get; private set; }
        public bool FoundSlideMasterParagraphUnits { get; set; }

        public SlideMastersWriterContext()
        {
            // The list is created here and its setter is private, so it is never null, though
            // holders can still add to it.
            RelativeSlideMasterPaths = new List<string>();
        }
    }
}
