/*
 * Shared user shapes state: the relative paths of user shapes files, starting as an empty list,
 * and whether any matching paragraph unit was found.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts.UserShapes
{
    internal class UserShapesWriterContext
    {
        public List<string> UserShapeFileRelativePaths { get; private set; }

        public bool FoundUserShapesParagraphUnits { get; set; }

        public UserShapesWriterContext()
        {
            UserShapeFileRelativePaths = new List<string>();
        }
    }
}
