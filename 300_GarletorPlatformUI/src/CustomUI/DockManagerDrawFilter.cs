/*
 * Recolours dock manager elements with system colours while drawing: pane captions, caption text
 * areas, splitters and tab items. GetPhasesToFilter picks, per element type, which draw phases
 * reach DrawElement, and HighContrastActive widens or narrows that set. DrawElement only changes
 * the appearance data and returns false, so the library still performs the drawing itself with the
 * altered colours.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabs;

namespace Garletor.Platform.UI.CustomUI
{
    internal class DockManagerDrawFilter : IUIElementDrawFilter
    {
        /// <summary>
        /// Set from outside; it decides whether caption backgrounds are filtered at all, which
        /// phases tab items get, and the splitter colour.
        /// </summary>
        public bool HighContrastActive { get; set; }

        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            // Handle the drawing of the pane's caption.
            if (drawParams.Element is PaneCaptionUIElement)
            {
                drawParams.AppearanceData.BackColor = SystemColors.Control;
                drawParams.AppearanceData.ForeColor = SystemColors.ControlText;
            }
            else
            {
                var element = drawParams.Element as PaneCaptionTextAreaUIElement;
                if (element != null)
                {
                    // Searches the element and its ancestors for the DockableControlPane that owns
                    // this caption text.
                    var pane = (DockableControlPane)element.GetContext(typeof(DockableControlPane), // window type
                                                                       true); // go up hierarchy to look for it

                    drawParams.AppearanceData.ForeColor = (pane.IsActive ? SystemColors.ControlText : SystemColors.ControlText);
                    drawParams.AppearanceData.BackColor = SystemColors.Control;
                }
                else if (drawParams.Element is PaneSplitterUIElementBase)
                {
                    // High contrast uses the system inactive-caption colour for splitters;
                    // otherwise the colour comes from the default colour table.
                    drawParams.AppearanceData.BackColor = HighContrastActive ? SystemColors.InactiveCaption : DefaultColorTable.SplitterBackColor;
                }
                else if (drawParams.Element is TabItemUIElement)
                {
                    drawParams.AppearanceData.BackColor = SystemColors.Control;
                    drawParams.AppearanceData.ForeColor = SystemColors.ControlText;
                }
            }

            // False tells the library to go on drawing the element with the modified appearance.
            return false;
        }

        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            if (drawParams.Element is PaneCaptionUIElement)
            {
                return HighContrastActive ? DrawPhase.BeforeDrawImageBackground | DrawPhase.BeforeDrawForeground : DrawPhase.None;
            }

            if (drawParams.Element is PaneCaptionTextAreaUIElement)
            {
                return DrawPhase.BeforeDrawForeground;
            }

            if (drawParams.Element is PaneSplitterUIElementBase)
            {
                return DrawPhase.BeforeDrawElement;
            }

            if (drawParams.Element is TabItemUIElement)
            {
                // Tab items always get their text colour set; the background is also filtered only
                // in high contrast.
                return HighContrastActive ? DrawPhase.BeforeDrawImageBackground | DrawPhase.BeforeDrawForeground : DrawPhase.BeforeDrawForeground;
            }

            return DrawPhase.None;
        }
    }
}
