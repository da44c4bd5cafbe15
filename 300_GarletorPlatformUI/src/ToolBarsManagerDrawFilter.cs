using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Platform.UI
{
    /// <summary>
    /// Draws each menu command's primary shortcut on the right of its popup menu item, looked up
    /// through the action service instead of the tool's own shortcut.
    /// </summary>
    internal class ToolBarsManagerDrawFilter : IUIElementDrawFilter
    {
        private readonly IActionService _actionService;

        public ToolBarsManagerDrawFilter(IActionService actionService)
        {
            _actionService = actionService;
        }

        #region IUIElementDrawFilter Members
        /// <summary>
        /// Returning true skips the default drawing of the element; every path except the
        /// suppressed shortcut text returns false.
        /// </summary>
        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            if (drawPhase == DrawPhase.BeforeDrawElement)
            {
                var textElement = drawParams.Element as TextUIElement;
                if (textElement != null)
                {
                    // The last text child of a popup menu item is taken to be the shortcut text;
                    // it is hidden when the tool has a resolved shortcut, which keeps two
                    // shortcuts from overlapping.
                    if (textElement.Parent is PopupMenuItemUIElement && textElement.Parent.ChildElements[textElement.Parent.ChildElements.Count - 1] == textElement)
                    {
                        //find the popup item
                        var tool = textElement.Parent.GetContext(typeof(ToolBase), false) as ToolBase;
                        //make sure it's a button tool and that a shortcut key has been defined
                        if (tool != null && tool is ButtonTool)
                        {
                            //if the shortcut key has already been drawn, don't draw it again
                            return tool.ShortcutResolved != 0u;
                        }
                    }
                }
            }
            else
            {
                // After the element is drawn, the shortcut is painted on top of it.
                var menuItemUIElement = drawParams.Element as PopupMenuItemUIElement;
                if (menuItemUIElement != null)
                {
                    //find the tool
                    var popupItem = menuItemUIElement.GetContext(typeof(ToolBase), false) as ToolBase;
                    //make sure it's a button tool and there is a tools manager assigned
                    if (popupItem != null && popupItem is ButtonTool && popupItem.ToolbarsManager != null && popupItem.ToolbarsManager.Tools != null &&
                        popupItem.ToolbarsManager.Tools.IndexOf(popupItem.Key) != -1)
                    {
                        //find the actual button
                        var button = (ButtonTool)popupItem.ToolbarsManager.Tools[popupItem.Key];
                        //find if this button is tagged with an IAction instance
                        var action = button.Tag as IAction;
                        // Only buttons tagged with an action get a shortcut; other tools draw as
                        // normal.
                        if (action != null)
                        {
                            //check if we have it's shortcut
                            Keys shortcut = _actionService.GetPrimaryShortcut(action.Id);
                            if (shortcut != Keys.None)
                            {
                                string shortcutText = GetShortcutText(shortcut);
                                SizeF shortcutSize = drawParams.Graphics.MeasureString(shortcutText, drawParams.Font);
                                // Width is rounded up so the measured text is not clipped; with
                                // width 41.2 the box is 42 pixels wide and ends 10 pixels in from
                                // the item's right edge.
                                var shortcutWidth = (int)Math.Ceiling(shortcutSize.Width);
                                //adjust the area taking into consideration the element rect and borders, the shortcut text size
                                var r = new Rectangle(drawParams.Element.Rect.Right - shortcutWidth - 10, drawParams.Element.RectInsideBorders.Top,
                                    shortcutWidth, drawParams.Element.RectInsideBorders.Height);
                                //draw
                                drawParams.DrawString(r, shortcutText, false, false);
                            }
                        }
                    }
                }
            }
            return false;
        }

        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            // Both phases are needed: the earlier one hides the built-in shortcut and the later
            // one draws the replacement.
            return DrawPhase.BeforeDrawElement | DrawPhase.AfterDrawElement;
        }
        #endregion

        #region Helper methods

        private static string GetShortcutText(Keys shortcut)
        {
            // Converting with the current UI culture gives key names in the user interface
            // language, such as Ctrl+S.
            return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString(null, System.Globalization.CultureInfo.CurrentUICulture, shortcut);
        }
        #endregion
    }
}
