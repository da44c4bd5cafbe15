/*
 * A borderless popup that anchors itself under the editor's caret or suggestion start and closes
 * when that anchor may have moved on screen. The constructor records the screen working area and
 * places the window through the overridable SetLocation. ShowSuggestionWindow displays it and
 * attaches editor and parent-form handlers, and OnClosed detaches the same handlers and disposes
 * the form. Editor key presses reach subclasses through ProcessEditControlKey, whose result
 * decides whether the key is consumed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    public class AbstractSuggestionWindow : Form
    {
        protected ISideBySideEditor _editor;
        protected Form _parentForm;
        /// <summary>
        /// Set only in the constructor, so clamping uses the screen the parent form was on at
        /// construction.
        /// </summary>
        protected Rectangle _workingArea;
        /// <summary>
        /// Width and height given to the popup rectangle in SetLocation.
        /// </summary>
        protected Size _drawingSize;
        protected SuggestionSite _suggestionSite;
        /// <summary>
        /// While true, SetLocation returns at once and the window stays where it is.
        /// </summary>
        protected bool _IsInserting;

        protected AbstractSuggestionWindow(Form parentForm, ISideBySideEditor editor, SuggestionSite suggestionSite)
        {
            _suggestionSite = suggestionSite;
            _workingArea = Screen.GetWorkingArea(parentForm);
            _editor = editor;
            _parentForm = parentForm;
            _IsInserting = false;

            SetLocation();

            StartPosition = FormStartPosition.Manual;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            MinimumSize = new Size(1, 1);
            // Set after SetLocation, so this overrides the size just computed there but keeps its
            // location.
            Size = new Size(1, 1);
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // Marking the request handled keeps F1 help from being passed on to the parent.
            hevent.Handled = true;

            base.OnHelpRequested(hevent);
        }

        /// <summary>
        /// Returns the editor control's font height, or this form's font height if the editor font
        /// is unavailable or reading it throws ArgumentException.
        /// </summary>
        private int GetEditorFontHeight()
        {
            try
            {
                Font fnt = _editor?.Target?.Control?.Font;

                if (fnt != null)
                {
                    return fnt.Height;
                }
            }
            catch (ArgumentException)
            {
            }

            return Font.Height;
        }

        public virtual void SetLocation()
        {
            // Without an editor, a site node or with an insertion in progress there is nothing to
            // anchor to.
            if (_editor == null || _editor.Target == null || _suggestionSite == null || _suggestionSite.Node == null || _IsInserting)
            {
                return;
            }

            IFrameworkEditControl editControl = _editor.Target;
            IContentSelection selection = editControl.Selection;

            if (!selection.IsValid)
            {
                return;
            }

            Position position;

            // An empty selection anchors at the caret; otherwise the anchor is the suggestion
            // site's start offset in a text node, or the node itself.
            if (selection.IsEmpty)
            {
                position = selection.From;
            }
            else
            {
                if (_suggestionSite.Node is ITextNode)
                {
                    position = new Position((_suggestionSite.Node as ITextNode), _suggestionSite.Start);
                }
                else
                {
                    position = new Position(_suggestionSite.Node);
                }
            }

            // Retries at the node's first character; if that is still invalid the window is not
            // moved.
            if (!position.IsValid)
            {
                position.TextOffset = 0;
            }

            if (position.IsValid)
            {
                Rectangle loc = editControl.GetNearestLocation(position);
                // Bottom-left of the character rectangle, so the popup opens below the current
                // line.
                Point posPoint = new Point(loc.Left, loc.Bottom);
                Point screenPoint = editControl.Control.PointToScreen(posPoint);
                Rectangle rect = new Rectangle(screenPoint, _drawingSize);
                int img_width = 0;
                if (IntellisenseIcons.ImageList.Images.Count > 0)
                {
                    img_width = IntellisenseIcons.ImageList.Images[0].Width;
                }
                // Shifted left by the first icon's width so the icon column sits left of the
                // anchor.
                rect.Offset(-img_width, 0);

                if (!_workingArea.Contains(rect))
                {
                    if (rect.Right > _workingArea.Right)
                    {
                        rect.X = _workingArea.Right - rect.Width;
                    }

                    if (rect.Left < _workingArea.Left)
                    {
                        rect.X = _workingArea.Left;
                    }

                    if (rect.Top < _workingArea.Top)
                    {
                        rect.Y = _workingArea.Top;
                    }

                    // Flips above the line. Example: working-area bottom 1000, Y 900, height 200,
                    // font height 16 gives bottom 1100, so Y becomes 900 - 200 - 16 = 684 and
                    // bottom 884; if it still overflows, it is pinned to the bottom edge.
                    if (rect.Bottom > _workingArea.Bottom)
                    {
                        rect.Y = rect.Y - rect.Height - GetEditorFontHeight();

                        if (rect.Bottom > _workingArea.Bottom)
                        {
                            rect.Y = _workingArea.Bottom - rect.Height;
                        }
                    }
                }

                Bounds = rect;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // Adds the drop-shadow window class style.
                createParams.ClassStyle |= 0x00020000; // DROPSHADOW
                return createParams;
            }
        }

        protected override bool ShowWithoutActivation
        {
            get
            {
                // Showing without activation leaves keyboard focus in the editor.
                return true;
            }
        }

        protected void ShowSuggestionWindow()
        {
            Owner = _parentForm;
            Enabled = true;
            Show(_editor as Control);
            // Focus is returned to the editor so typing continues there while the popup is
            // visible.
            _editor.Target.Control.Focus();

            if (_parentForm != null)
            {
                _parentForm.LocationChanged += ParentFormLocationChanged;
            }

            // Each handler attached here is removed in OnClosed.
            _editor.Target.Control.KeyDown += Editor_KeyDown;
            _editor.Target.Control.LostFocus += Editor_LostFocus;
            _editor.Target.VScroll += Editor_VScroll;
            _editor.Target.Control.Resize += Editor_Resize;

            foreach (Control control in Controls)
            {
                control.MouseMove += ControlMouseMove;
            }
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            // A true result from the subclass stops the editor from processing the key.
            e.Handled = ProcessEditControlKey(e);
        }

        /// <summary>
        /// Scrolling, resizing or moving the parent shifts the anchor on screen, so the popup
        /// closes instead of being repositioned.
        /// </summary>
        private void Editor_VScroll(object sender, VScrollEventArgs e)
        {
            Close();
        }

        private void Editor_Resize(object sender, EventArgs e)
        {
            Close();
        }

        private void ParentFormLocationChanged(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Default returns false, meaning the key press is not consumed.
        /// </summary>
        public virtual bool ProcessKeyPressEvent(KeyPressEventArgs e)
        {
            return false;
        }

        protected virtual bool ProcessEditControlKey(KeyEventArgs e)
        {
            return false;
        }

        protected void Editor_LostFocus(object sender, EventArgs e)
        {
            // Closes only when focus went neither back to the editor nor into this popup, so
            // clicking inside the popup keeps it open.
            if (!_editor.Target.Control.Focused && !ContainsFocus)
            {
                Close();
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            foreach (Control control in Controls)
            {
                control.MouseMove -= ControlMouseMove;
            }

            _editor.Target.Control.LostFocus -= Editor_LostFocus;
            _editor.Target.Control.KeyDown -= Editor_KeyDown;

            _editor.Target.VScroll -= Editor_VScroll;
            _editor.Target.Control.Resize -= Editor_Resize;

            if (_parentForm != null)
            {
                _parentForm.LocationChanged -= ParentFormLocationChanged;
            }

            // Disposed after detaching, so a closed window cannot be shown again.
            Dispose();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Mouse movement over the form itself goes to the same handler as its child controls.
            ControlMouseMove(this, e);
        }

        protected void ControlMouseMove(object sender, MouseEventArgs e)
        {
        }
    }
}
