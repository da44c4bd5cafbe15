/*
 * Groups the paragraph units read from one file under that file's path.
 */
using System.Collections.Generic;

namespace OpenAI.Provider.Model
{
    /// <summary>
    /// Represents a file paragraph unit.
    /// </summary>
    public class FileParagraphUnits
    {
        public FileParagraphUnits()
        {
            // Starts empty, so callers can add units without first checking for null.
            ParagraphUnits = new List<ParagraphUnitItem>();
        }

        public string FilePath { get; set; }

        public List<ParagraphUnitItem> ParagraphUnits { get; set; }
    }
}
