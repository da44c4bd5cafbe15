using System.Drawing;

namespace Garletor.Platform.UI.DataListControl
{
    public interface IDataListTrailingColumnRenderer
    {
        /// <summary>
        /// Takes the same nativeOffset parameter as the header renderer's DrawHeader.
        /// </summary>
        void DrawHeader(DataList list, Graphics g, Rectangle region, int nativeOffset);
    }
}
