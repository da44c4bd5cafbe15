/*
 * Holds the list of diagram data file relative paths that the diagram writers share.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Diagrams
{
    internal class DiagramWriterContext
    {
        /// <summary>
        /// The setter is private, but the list itself can still be modified by its users.
        /// </summary>
        public List<string> DataFileRelativePaths { get; private set; }

        public DiagramWriterContext()
        {
            DataFileRelativePaths = new List<string>();
        }
    }
}
