using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;

namespace Garletor.Platform.UI
{
    /// <summary>
    /// Draw filter for adding bottom border to expanded ExplorerBar section header
    /// </summary>
    class ExplorerBarDrawFilter : IUIElementDrawFilter
    {
        /// <summary>
        /// Assigns DrawPhase to ultrabar header section
        /// </summary>
        /// <param name="drawParams"></param>
        /// <returns></returns>
        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            // Only group headers are filtered, and only after their normal drawing is done. The
            // bottom border therefore paints over the finished header instead of being covered by
            // it.
            return drawParams.Element is UltraExplorerBarGroupHeaderUIElement ? 
                DrawPhase.AfterDrawElement : DrawPhase.None;
        }

        /// <summary>
        /// Draw phase for element declared in GetPhasesToFilter. 
        /// In this case a 1px line appended to bottom of section header.
        /// </summary>
        /// <param name="drawPhase"></param>
        /// <param name="drawParams"></param>
        /// <returns></returns>
        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            // Draw the bottom border for the drawParams.Element
            drawParams.DrawBorders(UIElementBorderStyle.Solid, Border3DSide.Bottom);

            return true;
        }
    }
}
