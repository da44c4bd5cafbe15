using System.Drawing;

namespace Garletor.Platform.UI.DataListControl
{
    public interface IDataListHeaderRenderer
    {
        /// <summary>
        /// The nativeOffset value is passed along unchanged from the list.
        /// </summary>
        void DrawHeader(
            DataList list,
            DataListColumn column,
            Graphics g,
            Rectangle region,
            object data,
            HeaderContextFlags flags,
            int nativeOffset);
        int GetPreferredHeaderWidth(DataList list, Graphics g, DataListColumn column, object data);

        /// <summary>
        /// When true, the header is redrawn as the mouse moves over it, which is needed for
        /// MouseOver to show.
        /// </summary>
        bool HoverRedraw
        {
            get;
        }
    }
}
