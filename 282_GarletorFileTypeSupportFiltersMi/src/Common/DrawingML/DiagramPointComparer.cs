/*
 * Compares diagram points by value, so two instances with the same diagram id and model id count
 * as one in hashed collections. The hash comes from both ids joined with '#'.
 */
using System.Collections.Generic;


namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common.DrawingML
{
    internal class DiagramPointComparer : IEqualityComparer<DiagramPoint>
    {
        private const string DiagramPointFormatter = "{0}#{1}";

        public bool Equals(DiagramPoint x, DiagramPoint y)
        {
            return x.DiagramId == y.DiagramId && x.ModelId == y.ModelId;
        }

        public int GetHashCode(DiagramPoint diagramPoint)
        {
            return string.Format(DiagramPointFormatter, diagramPoint.DiagramId, diagramPoint.ModelId).GetHashCode();
        }
    }
}
