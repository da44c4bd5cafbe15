namespace Garletor.FileTypeSupport.Filters.Word.Common.ShapesDirectionOrder
{
    /// <summary>
    /// The order in which the shapes of a page are extracted.
    /// </summary>
    public enum OrderDirection
    {
        TopLeftToBottomRightByRow,
        TopRightToBottomLeftByRow,
        TopLeftToBottomRightByColumn,
        TopRightToBottomLeftByColumn
    }
}
