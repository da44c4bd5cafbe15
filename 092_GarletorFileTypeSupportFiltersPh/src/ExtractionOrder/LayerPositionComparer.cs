/*
 * Orders layer positions top to bottom, then left to right within a row. It returns 1 when the
 * first is lower, or on the same row and to the right or aligned, and -1 otherwise; Tops 100 and
 * 97 with Lefts 40 and 20 give 1.
 */
using System.Collections.Generic;
namespace Garletor.FileTypeSupport.Filters.Photoshop.ExtractionOrder
{
    internal class LayerPositionComparer : IComparer<LayerPosition>
    {
        public int Compare(LayerPosition firstLayerPosition, LayerPosition secondLayerPosition)
        {
            if (firstLayerPosition == null)
                return 1;
            if (firstLayerPosition.IsVerticalGreaterThan(secondLayerPosition))
                return 1;
            if (firstLayerPosition.IsVerticalEqual(secondLayerPosition))
            {
                if (firstLayerPosition.IsHorizontalGreaterThan(secondLayerPosition))
                    return 1;
                if (firstLayerPosition.IsHorizontalEqual(secondLayerPosition))
                    return 1;
            }
            return -1;
        }
    }
}
