/*
 * Customises dock manager pane captions as they are built: for a pane that is floating, it adds a
 * toggle button to the caption, narrows the caption text to make room, and turns on key preview on
 * the floating form so shortcut keys reach the action service. It also queues a check that
 * re-shows the floating form if it was hidden while it hosts internal UI controls.
 * BeforeCreateChildElements returns false, so the dock manager's own children always exist before
 * AfterCreateChildElements changes them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Platform.UI;

namespace Garletor.Platform.UI.CustomUI
{
    internal class DockManagerCreationFilter : IUIElementCreationFilter
    {
        private readonly Control _control;
        private readonly IActionService _actionService;

        public DockManagerCreationFilter(Control control, IActionService actionService)
        {
            _control = control;
            _actionService = actionService;
        }

        public void AfterCreateChildElements(UIElement parent)
        {
            // Only caption elements are handled; every other element passes through untouched.
            var captionElement = parent as PaneCaptionUIElement;
            if (captionElement != null)
            {
                var parentElement = captionElement.ControlElement as DockableWindowUIElement;
                if (parentElement != null)
                {
                    // Docked panes keep their default caption; only floating panes get the extra
                    // button and key handling.
                    if (parentElement.Pane.DockedState == DockedState.Floating)
                    {
                        // Add a toggle button to the pane caption.
                        var maximizeButton = new ToggleParentCaptionButtonUIElement(_control, captionElement, parentElement);

                        var owner = _control.FindForm();
                        var paneForm = captionElement.Control.FindForm();

                        // The KeyPreview check lets the handler be attached only once per form,
                        // since later caption rebuilds find it already set; a form that already
                        // had KeyPreview set gets no handler here.
                        if (!paneForm.KeyPreview)
                        {
                            paneForm.KeyPreview = true;
                            paneForm.KeyDown += paneForm_KeyDown;
                        }

                        // Assumes the caption text element sits at child index 1 of the caption.
                        var captionTextElement = captionElement.ChildElements[1];
                        var captionTextElementRect = captionTextElement.Rect;
                        var captionElementRect = captionElement.RectInsideBorders;

                        // The button is a square one pixel shorter than the caption's inner
                        // height. For example, an inner height of 18 gives a 17 px button; the
                        // text shrinks by 17 + 6 = 23 px, and the button starts 2 px right of the
                        // text's new right edge and 1 px below the caption top.
                        var captionButtonSize = captionElement.RectInsideBorders.Height - 1;

                        captionTextElement.Rect = new System.Drawing.Rectangle(captionTextElementRect.X, captionTextElementRect.Y, captionTextElementRect.Width - captionButtonSize - 6, captionTextElementRect.Height);
                        maximizeButton.Rect = new System.Drawing.Rectangle(captionTextElement.Rect.Right + 2, captionElementRect.Top + 1, captionButtonSize, captionButtonSize);

                        // Inserting at index 1 puts the button ahead of the caption text element,
                        // which moves to index 2.
                        captionElement.ChildElements.Insert(1, maximizeButton);

                        // Unfortunately it seems that the 'owner' of the dock manager (typically a Form)
                        // is largely ignored when a pane is floating, but the Paint post-processing is
                        // a little too aggressive at times in completely ignoring the Visible=false state.
                        // Explicitly re-showing the pane here after the Paint delegate has been run fixes
                        // the problem.
                        if (paneForm.Visible)
                        {
                            Action showAction = () =>
                            {
                                if (!paneForm.Visible && ContainsInternalUIControls(paneForm))
                                {
                                    paneForm.Show();
                                }
                            };
                            // BeginInvoke runs the check later, on the form's own thread, after
                            // the current message has been handled; the form is shown again only
                            // if it was hidden by then and still contains an internal UI control
                            // somewhere in its tree.
                            paneForm.BeginInvoke(showAction);
                        }
                    }
                }
            }
        }

        internal static bool ContainsInternalUIControls(Control root)
        {
            // Recursive depth-first search over all nested child controls; it stops at the first
            // IInternalUIControl found, and a control with no children yields false.
            return root.Controls.Cast<Control>().Any(c => c is IInternalUIControl || ContainsInternalUIControls(c));
        }

        private void paneForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Modifiers and key code are combined into one Keys value for the shortcut lookup;
            // when an action ran, the key is marked handled and suppressed so the focused control
            // does not also receive it.
            var result = _actionService.ExecuteActionForShortcut(e.Modifiers | e.KeyCode);
            if (result)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        public bool BeforeCreateChildElements(UIElement parent)
        {
            // Returning false leaves the default creation of child elements to proceed.
            return false;
        }
    }
}
