namespace Garletor.Platform.UI.DataListControl
{
    public interface IGroupDataFormatter
    {
        /// <summary>
        /// Formats a whole group rather than a single cell value.
        /// </summary>
        string FormatData(DataListGroup group);
    }
}
