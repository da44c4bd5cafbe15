using System.Drawing;

namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// Defines methods that will be called on a DataListGroupRenderer if a DataList is using a gruop renderer.
    /// </summary>
    public interface IDataListGroupRenderer
    {
        /// <summary>
        /// Called by the DataList when Groups are in use and the group button needs to be drawn
        /// </summary>
        /// <param name="list">the DataList control</param>
        /// <param name="g">the graphics to render into</param>
        /// <param name="region">the area to draw the button into</param>
        /// <param name="pressed">whether the button should be drawn pressed</param>
        void DrawGroup(DataList list, DataListGroup group, Graphics g, Rectangle region, bool pressed);

        /// <summary>
        /// Bounds of the button on which the user needs to click to select a group
        /// </summary>
        Rectangle ButtonBounds { get; }
    }
}
