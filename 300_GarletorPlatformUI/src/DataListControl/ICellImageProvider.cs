using System.Drawing;

namespace Garletor.Platform.UI.DataListControl
{
    public interface ICellImageProvider
    {
        /// <summary>
        /// Both outputs are out parameters, so implementations must assign each one, even if only
        /// to null.
        /// </summary>
        void GetImage(IDataListRow row, object data, out Image image, out Icon icon);
    }
}
