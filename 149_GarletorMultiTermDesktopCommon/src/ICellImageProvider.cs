/*
 * Supplies an Image and Icon for a row's cell data.
 */
using System.Drawing;

namespace Garletor.MultiTerm.Desktop.Common
{
    public interface ICellImageProvider
    {
        void GetImage(DataListRow row, object data, out Image image, out Icon icon);
    }
}
