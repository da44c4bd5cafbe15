/*
 * Holds one of four shape reading orders, by row or by column from the top-left or top-right
 * corner, and renders the current one as display text from StringResources.
 */
namespace Garletor.FileTypeSupport.Filters.PowerPoint.Common
{
    public class ShapesDirectionOrder
    {
        public enum OrderDirection
        {
            TopLeftToBottomRightByRow,
            TopRightToBottomLeftByRow,
            TopLeftToBottomRightByColumn,
            TopRightToBottomLeftByColumn
        }

        public ShapesDirectionOrder(OrderDirection order)
        {
            CurrentOrder = order;
        }

        /// <summary>
        /// Settable after construction, so ToString reflects whatever order is current at the time
        /// of the call.
        /// </summary>
        public OrderDirection CurrentOrder { get; set; }

        public override string ToString()
        {
            var str = "";
            // A CurrentOrder outside the four named members, such as a cast integer, matches no
            // case and leaves the result as the empty string.
            switch (CurrentOrder)
            {
                case OrderDirection.TopLeftToBottomRightByRow:
                    str = StringResources.TopLeftToBottomRightByRow;
                    break;
                case OrderDirection.TopRightToBottomLeftByRow:
                    str = StringResources.TopRightToBottomLeftByRow;
                    break;
                case OrderDirection.TopLeftToBottomRightByColumn:
                    str = StringResources.TopLeftToBottomRightByColumn;
                    break;
                case OrderDirection.TopRightToBottomLeftByColumn:
                    str = StringResources.TopRightToBottomLeftByColumn;
                    break;
            }

            return str;
        }
    }
}
