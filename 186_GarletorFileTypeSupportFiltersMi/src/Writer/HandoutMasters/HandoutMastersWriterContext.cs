/*
 * Holds handout master state shared between registrations: the relative paths of handout master
 * parts, starting empty, and whether any handout master paragraph unit was found, false by
 * default.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.HandoutMasters
{
    internal class HandoutMastersWriterContext
    {
        public List<string> RelativeHandoutMasterPaths { get; private set; }
        public bool FoundHandoutMasterParagraphUnits { get; set; }

        public HandoutMastersWriterContext()
        {
            RelativeHandoutMasterPaths = new List<string>();
        }
    }
}
