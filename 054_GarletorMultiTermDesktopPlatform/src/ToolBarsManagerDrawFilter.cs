using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    /// <summary>
    /// Draw filter class to handle shortcut text issues
    /// </summary>
    internal class ToolBarsManagerDrawFilter: IUIElementDrawFilter 
    {
        private IStudioWindow _window;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="window">Reference to owning desktop window</param>
        public ToolBarsManagerDrawFilter(IStudioWindow window)
        {
            _window = window;
        }

        /// <summary>
        /// This function takes the name of a Keys enumeration and returns a string
        /// with that name. If the enumeration is a display shortcut then a localized
        /// display version is returned. The enumeration should not be a composit eg.
        /// One of A, F1 etc.
        /// </summary>
        /// <param name="shortcut">Shortcut key enumeration</param>
        /// <returns>String version of the key</returns>
        private static string GetShortcutText(Keys shortcut)
        {
            // The current UI culture makes key names come out in the interface language rather
            // than the invariant form.
            return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString(null, System.Globalization.CultureInfo.CurrentUICulture, shortcut);
        }
	 #region IDrawFilter
        /// <summary>
        /// Specifies the UI element draw phases to be filtered.
        /// </summary>
        /// <param name="drawParams">Information about the draw phase about to start. Modifications to this parameter are preserved as it is passed by ref.</param>
        /// <returns>A flag combination of phases to have this draw filter invoked for.</returns>
        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            // Both phases are needed. Before suppresses the built-in shortcut label, and After
            // draws the localized label on top of the finished menu item.
            return DrawPhase.BeforeDrawElement | DrawPhase.AfterDrawElement;
        }

        /// <summary>
        /// Executing Draw Filter after or before the specified phase of the drawing process of the element it was added to.
        /// If any of the draw phases was retuned from GetPhasesToFilter, the method is called before in case of DrawPhase.BeforeXXXX
        /// value and aftewards in case of DrawPhase.AfterXXXX
        /// </summary>
        /// <param name="drawPhase">UI element draw phase</param>
        /// <param name="drawParams">Information about the draw phase about to start. Modifications to this parameter are preserved as it is passed by ref.</param>
        /// <returns> If false is returned, phases will be invoked on the UI element, otherwise drawing of the <see cref="UIElement"/> phases is cancelled. All other filter objects, if any, for the
        /// UIElement are skipped if false is returned. If any filter returns true, no other filter will have their DrawElement method called at all.Also, when 
        /// Bucketize property of draw params is set to true it is not reset if any draw filter returns true; any changes made by other filters that had been processed are also preserved.</returns>
        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {           
            // Check for oir own text based elements
            if (drawPhase.Equals(DrawPhase.BeforeDrawElement))
            {
                // We are only pverloading shortcut labels on a second pass, draw the standard shortcut
                // only on the first pass.
                bool isSpecialDraw = false;
                if (drawParams.Element is TextUIElement textUIElement)
                {
                    var parent = textUIElement.Parent as PopupMenuItemUIElement;
                    // Only the last child text element of a popup menu item is treated as its
                    // shortcut label. Returning true cancels its drawing and skips other filters
                    // for it, but only for button tools with a resolved shortcut.
                    if (parent != null && parent.ChildElements[parent.ChildElements.Count - 1].Equals(textUIElement))
                    {
                        ToolBase tool = parent.GetContext(typeof(ToolBase), false) as ToolBase;
                        if (tool != null && tool is ButtonTool)
                        {
                            isSpecialDraw = (tool.ShortcutResolved != Keys.None);
                        }
                    }
                }

                return isSpecialDraw;
            }
            // handle the element that we overrode the drawing for
            if (drawParams.Element is PopupMenuItemUIElement)
            {
                PopupMenuItemUIElement popupMenuItemUIElement = (PopupMenuItemUIElement) drawParams.Element;
                // Find the tool
                ToolBase tool = popupMenuItemUIElement.GetContext(typeof(ToolBase), false) as ToolBase;
                // The IndexOf check keeps the indexer from being used with a key the manager does
                // not hold. The Tag holding the IAction is read from the manager's tool for that
                // key.
                if (tool != null && tool is ButtonTool && tool.ToolbarsManager != null && tool.ToolbarsManager.Tools != null
                    && tool.ToolbarsManager.Tools.IndexOf(tool.Key) != -1)
                {
                    ButtonTool target = (ButtonTool)tool.ToolbarsManager.Tools[tool.Key];
                    IAction action = target.Tag as IAction;
                    if (action != null)
                    {
                        // The text drawn comes from the action's primary shortcut, not from
                        // ShortcutResolved. The standard label is hidden according to
                        // ShortcutResolved, so the label shown follows the action service.
                        Keys shortcut = _window.ActionService.GetPrimaryShortcut(action.Id);
                        if (action != null && shortcut != Keys.None)
                        {
                             string shortcutText = GetShortcutText(shortcut);
                            SizeF size = drawParams.Graphics.MeasureString(shortcutText, drawParams.Font);
                            int width = (int) Math.Ceiling(size.Width);
                            // The text is right-aligned 10 pixels in from the element's right
                            // edge. For example, a measured width of 47.3 rounds up to 48, so the
                            // left edge is Right - 58.
                            Rectangle rect = new Rectangle(drawParams.Element.Rect.Right - width - 10, drawParams.Element.RectInsideBorders.Top, width,
                                                drawParams.Element.RectInsideBorders.Height);
                            drawParams.DrawString(rect, shortcutText, false, false);
                        }
                    }
                }
            }
            // In the After phase, false lets any other filters still run.
            return false;
        }
        #endregion
    }
}
