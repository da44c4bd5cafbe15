/*
 * Stores a layer's top-left point and compares two points with a tolerance, so layers that are
 * nearly aligned count as level.
 */
namespace Garletor.FileTypeSupport.Filters.Photoshop.ExtractionOrder
{
    internal class LayerPosition
    {
        /// <summary>
        /// A difference below 5 counts as equal, while greater-than needs more than 5, so a gap of
        /// exactly 5 (Top 105 against 100) is neither.
        /// </summary>
        private const int Threshold = 5;

        public LayerPosition(int top, int left)
        {
            Top = top;
            Left = left;
        }

        public int Top { get; }

        public int Left { get; }

        public bool IsVerticalEqual(LayerPosition otherLayerPosition) =>
          System.Math.Abs(Top - otherLayerPosition.Top) < Threshold;

        public bool IsHorizontalEqual(LayerPosition otherLayerPosition) =>
          System.Math.Abs(Left - otherLayerPosition.Left) < Threshold;

        public bool IsVerticalGreaterThan(LayerPosition otherLayerPosition) =>
          Top - Threshold > otherLayerPosition.Top;

        public bool IsHorizontalGreaterThan(LayerPosition otherLayerPosition) =>
          Left - Threshold > otherLayerPosition.Left;
    }
}
