namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// Implementations turn a cell value into display text and receive it as object.
    /// </summary>
    public interface ICellDataFormatter
    {
        /// <summary>
        /// Transforms data into a user-understandable string
        /// </summary>
        /// <param name="data">The data to be formatted</param>
        /// <returns>The formatted data</returns>
        string FormatData(object data);
    }
}
