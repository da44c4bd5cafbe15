/*
 * Shared chart state: the relative paths of chart files, starting as an empty list, and whether
 * any chart paragraph unit was found.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts
{
    internal class ChartsWriterContext
    {
        public List<string> ChartsFileRelativePaths { get; private set; }

        public bool FoundChartParagraphUnits { get; set; }

        public ChartsWriterContext()
        {
            ChartsFileRelativePaths = new List<string>();
        }
    }
}
