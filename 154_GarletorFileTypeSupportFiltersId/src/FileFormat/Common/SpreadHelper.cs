/*
 * Turns space-separated number strings into Point values and tests where a point lies against a
 * region marked by a begin and an end point. GetOffset and GetPageItemCoordinates take the
 * translation from a six-value transform string, and GetCoordinates takes one corner of a
 * four-value bounds string. The extension methods compare a point with such corners through two
 * helpers that shift each edge by a tolerance of 5. Numbers are parsed with the invariant culture,
 * so a period is the decimal separator under any current culture.
 */
namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common
{
    using System;
    using System.Globalization;
    using System.Xml.Linq;

    internal static class SpreadHelper
    {
        /// <summary>
        /// Needs exactly six space-separated values, else default(Point) is returned. Only the
        /// fifth and sixth are read, so "1 0 0 1 100.5 -20" gives X 100.5 and Y -20.
        /// </summary>
        public static Point GetOffset(string itemTransform)
        {
            var result = default(Point);

            var split = itemTransform.Split(' ');
            if (split.Length != 6)
            {
                return result;
            }

            string y = split[5];
            string x = split[4];
            double yPoint = double.Parse(y, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
            double xPoint = double.Parse(x, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);

            result.X = xPoint;
            result.Y = yPoint;

            return result;
        }

        /// <summary>
        /// Adds a two-value path point to the transform's translation: "1 0 0 1 100 50" with "10 5"
        /// gives (110, 55). The first four transform values are not applied to the path point. A
        /// path point without exactly two values leaves the translation unchanged, and a transform
        /// without six values returns default(Point).
        /// </summary>
        public static Point GetPageItemCoordinates(string itemTransform, string pathPoint)
        {
            var result = default(Point);

            var splitTransform = itemTransform.Split(' ');
            var splitPathPoint = pathPoint.Split(' ');

            if (splitTransform.Length != 6)
            {
                return result;
            }

            string y = splitTransform[5];
            string x = splitTransform[4];
            double yPoint = double.Parse(y, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
            double xPoint = double.Parse(x, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);

            if (splitPathPoint.Length == 2)
            {
                x = splitPathPoint[0];
                y = splitPathPoint[1];
                double yPointPath = double.Parse(y, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                double xPointPath = double.Parse(x, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);

                yPoint = yPointPath + yPoint;
                xPoint = xPointPath + xPoint;
            }

            result.X = xPoint;
            result.Y = yPoint;

            return result;
        }

        /// <summary>
        /// Four values are required, else a new Point is returned. X comes from the second value
        /// and Y from the first for TopLeft, or from the fourth and third for BottomRight, so "10
        /// 20 110 220" gives (20, 10) or (220, 110).
        /// </summary>
        public static Point GetCoordinates(string geometricBounds, PointLocation pointLocation)
        {
            var split = geometricBounds.Split(' ');
            if (split.Length != 4)
            {
                return new Point();
            }

            string y = string.Empty;
            string x = string.Empty;
            if (pointLocation == PointLocation.TopLeft)
            {
                y = split[1];
                x = split[0];
            }

            if (pointLocation == PointLocation.BottomRight)
            {
                y = split[3];
                x = split[2];
            }

            return new Point
            {
                X = double.Parse(y, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat),
                Y = double.Parse(x, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat)
            };
        }

        /// <summary>
        /// Left-to-right, a begin X of 100 gives reference 95, so X 94 is before and X 95 is not;
        /// right-to-left the reference is 105. A null begin point gives false.
        /// </summary>
        public static bool IsBeforeLeftOfSpread(this Point current, Point? beginPoint, bool isTextRightToLeft)
        {
            if (!beginPoint.HasValue)
            {
                return false;
            }

            var referenceX = GetReferenceX(beginPoint.Value, isTextRightToLeft);

            return current.X < referenceX;
        }

        /// <summary>
        /// The horizontal test is the same one IsInsideColumn and IsBelowOfSpread use; only the Y
        /// edge differs, here beginPoint.Y minus 5.
        /// </summary>
        public static bool IsAboveTheSpread(this Point current, Point? beginPoint, Point? endPoint, bool isTextRightToLeft)
        {
            if (!beginPoint.HasValue || !endPoint.HasValue)
            {
                return false;
            }

            var x1 = GetReferenceX(beginPoint.Value, isTextRightToLeft);
            var x2 = GetReferenceX(endPoint.Value, isTextRightToLeft);
            var y2 = GetReferenceY(beginPoint.Value);

            return (x1 < current.X && current.X < x2) && current.Y < y2;
        }

        public static bool IsInsideColumn(this Point current, Point? beginPoint, Point? endPoint, bool isTextRightToLeft)
        {
            if (!beginPoint.HasValue || !endPoint.HasValue)
            {
                return false;
            }

            var x1 = GetReferenceX(beginPoint.Value, isTextRightToLeft);
            var x2 = GetReferenceX(endPoint.Value, isTextRightToLeft);
            var y1 = GetReferenceY(beginPoint.Value);
            var y2 = GetReferenceY(endPoint.Value);

            // Strict comparisons on both axes, so a point lying exactly on a reference edge is not
            // inside.
            return (x1 < current.X && current.X < x2) && (y1 < current.Y && current.Y < y2);
        }

        public static bool IsBelowOfSpread(this Point current, Point? beginPoint, Point? endPoint, bool isTextRightToLeft)
        {
            if (!beginPoint.HasValue || !endPoint.HasValue)
            {
                return false;
            }

            var x1 = GetReferenceX(beginPoint.Value, isTextRightToLeft);
            var x2 = GetReferenceX(endPoint.Value, isTextRightToLeft);
            var y1 = GetReferenceY(endPoint.Value);

            return (x1 < current.X && current.X < x2) && y1 < current.Y;
        }

        public static bool IsAfterRightOfSpread(this Point current, Point? endPoint, bool isTextRightToLeft)
        {
            if (!endPoint.HasValue)
            {
                return false;
            }

            var referenceX = GetReferenceX(endPoint.Value, isTextRightToLeft);

            // Inclusive, unlike the other tests: left-to-right, an end X of 200 gives 195, and X
            // 195 already counts as after.
            return referenceX <= current.X;
        }

        /// <summary>
        /// Shifts the edge 5 left for left-to-right text and 5 right for right-to-left text, and
        /// applies the same shift to begin and end points.
        /// </summary>
        private static double GetReferenceX(Point point, bool isTextRightToLeft)
        {
            const double TollerationPoint = 5;
            if (!isTextRightToLeft)
            {
                return point.X - TollerationPoint;
            }

            return point.X + TollerationPoint;
        }

        private static double GetReferenceY(Point point)
        {
            const double TollerationPoint = 5;

            return point.Y - TollerationPoint;
        }

    }

}
