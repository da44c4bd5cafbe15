/*
 * Shared row-then-column ordering for the page item comparers; the caller's delegate sets the X
 * direction.
 */
#region Using Directive(s)

using System;

#endregion

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    public class Comparison
    {
        public int Compare(APageItemContainer first, APageItemContainer second,
            Func<double, double, double> substractCoordinates)
        {
            // A Y gap over 5 separates rows: Y 10 vs 13 gives 0, so X decides; Y 10 vs 15.5 gives
            // -5.
            var firstIsAbove = (int) (Math.Abs(first.YCordinate - second.YCordinate) > 5
                ? first.YCordinate - second.YCordinate
                : 0);

            if (firstIsAbove != 0)
                return firstIsAbove;

            // The int cast truncates: X 20.7 vs 20.2 yields 0, so the two items compare equal.
            return (int) substractCoordinates(first.XCordinate, second.XCordinate);
        }
    }
}
