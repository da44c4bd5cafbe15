using System.Drawing;

namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// A null font or Color.Empty means use the list default. Test colors with IsEmpty, because
    /// Color.FromArgb(0) is not equal to Color.Empty even though both are black with alpha 0.
    /// </summary>
    public interface IDataListRowFormatter
    {
        /// <summary>
        /// Retrieves the font to be used with text for the given row
        /// </summary>
        /// <param name="row">The row to be displayed</param>
        /// <returns>The font for the row. Returns null if the default font should be used.</returns>
        Font GetFont(DataListRow row);

        /// <summary>
        /// Specifies the background color for the row
        /// </summary>
        /// <param name="row">The row to get the background color for</param>
        /// <returns>The background color for the row. If <see cref="System.Drawing.Color.Empty"/> is returned the normal background color is used.</returns>
        Color GetBackColor(DataListRow row);

        /// <summary>
        /// Specifies the foreground color for the row
        /// </summary>
        /// <param name="row">The row to get the foreground color for</param>
        /// <returns>The foreground color for the row. If <see cref="System.Drawing.Color.Empty"/> is returned the normal background color is used.</returns>
        Color GetForeColor(DataListRow row);
    }
}
