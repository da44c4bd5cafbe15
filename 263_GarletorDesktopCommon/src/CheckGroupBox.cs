/*
 * Implements a WinForms group box whose caption carries a check box; changing the check state sets
 * Enabled on each direct child to match and raises CheckedChanged and PropertyChanged. Each paint
 * recomputes the check box and caption rectangles from the client area, draws the box through the
 * visual-style path or the classic ControlPaint path, then draws the etched frame lines. The mouse
 * handlers share the _mouseDown and _hot flags with the painters: a press sets _mouseDown, a
 * release clears it and toggles Checked when over the box (or over the caption if AutoCheck is
 * set), and movement recomputes hover. SingleLine draws only a header rule instead of a full
 * frame.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;

namespace Garletor.Desktop.Common
{
    public class CheckGroupBox : GroupBox, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Starts true to match DefaultValue(true); child controls are only updated when the value
        /// changes, so they keep their own Enabled state until then.
        /// </summary>
        private bool _checked = true;
        private bool _autoCheck = true;
        private bool _singleLine = true;
        private bool _mouseDown = false;
        private bool _hot = false;
        /// <summary>
        /// Set by UpdateRectangles before painting and hover tests; the press and release handlers
        /// read the values left by the last paint or mouse move.
        /// </summary>
        private Rectangle _checkBoxRectangle;
        private Rectangle _stringRectangle;

        public CheckGroupBox()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Recomputed on every paint so the layout follows the current size, SingleLine and
            // font.
            UpdateRectangles();

            Brush foreBrush = new SolidBrush(this.ForeColor);
            StringFormat fmt = new StringFormat();

            if (ShowKeyboardCues)
                fmt.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            else
                fmt.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;

            if (RightToLeft == RightToLeft.Yes)
                fmt.FormatFlags = fmt.FormatFlags | StringFormatFlags.DirectionRightToLeft;

            // The measured width places the start of the header rule after the caption, measured
            // at the caption width so wrapping matches DrawString.
            Size txtSize = System.Drawing.Size.Ceiling(g.MeasureString(this.Text, Font, _stringRectangle.Width, fmt));

            DrawCheckBox(g);

            if (this.Enabled)
                g.DrawString(this.Text, this.Font, foreBrush, _stringRectangle, fmt);
            else
                ControlPaint.DrawStringDisabled(g, this.Text, this.Font, Color.White, _stringRectangle, fmt);
            fmt.Dispose();
            foreBrush.Dispose();

            // From group box
            Pen dark = new Pen(SystemColors.GrayText);
            Pen light = new Pen(SystemColors.ControlLightLight);

            // The rule starts at xPos + 13 + text width; with SingleLine false and text 40 wide,
            // that is 8 + 13 + 40 = 61.
            int xPos = (_singleLine) ? 0 : 8;
            // In right-to-left layout the rule start is shifted by the caption area's unused width
            // (caption width minus measured text width).
            if (RightToLeft == RightToLeft.Yes)
                xPos += (_stringRectangle.Width - txtSize.Width);

            // Example: FontHeight 13 gives 13 / 2 + 2 = 8 with integer division, so the dark line
            // runs at y 7 and the light line at y 8, giving an etched look.
            int vPos = FontHeight / 2 + 2;

            g.DrawLine(dark, xPos + _checkBoxRectangle.Width + txtSize.Width, vPos - 1, Width - 2, vPos - 1);
            g.DrawLine(light, xPos + _checkBoxRectangle.Width + txtSize.Width, vPos, Width - 1, vPos);

            // Full frame: left, bottom and right edges plus the short top segment left of the
            // check box, each as a dark and light pair one pixel apart.
            if (!_singleLine)
            {
                g.DrawLine(light, 1, vPos, 1, Height - 1);
                g.DrawLine(dark, 0, vPos, 0, Height - 2);
                g.DrawLine(light, 0, Height - 1, Width, Height - 1);
                g.DrawLine(dark, 0, Height - 2, Width - 1, Height - 2);
                g.DrawLine(dark, 0, vPos - 1, xPos, vPos - 1);
                g.DrawLine(light, 1, vPos, xPos, vPos);

                g.DrawLine(light, Width - 1, vPos - 1, Width - 1, Height - 1);
                g.DrawLine(dark, Width - 2, vPos, Width - 2, Height - 2);
            }

            light.Dispose();
            dark.Dispose();
        }

        private void DrawCheckBox(Graphics g)
        {
            if (ThemeUtil.IsAppThemed())
                DrawCheckBoxThemed(g);
            else
                DrawCheckBoxNotThemed(g);
        }

        private void DrawCheckBoxThemed(Graphics g)
        {
            // Picks the checked or unchecked family, then overrides by precedence: disabled, then
            // pressed, then hot.
            int stateID;
            if (_checked)
            {
                stateID = ThemeUtil.CBS_CHECKEDNORMAL;
                if (!Enabled)
                {
                    stateID = ThemeUtil.CBS_CHECKEDDISABLED;
                }
                else if (_mouseDown)
                {
                    stateID = ThemeUtil.CBS_CHECKEDPRESSED;
                }
                else if (_hot)
                {
                    stateID = ThemeUtil.CBS_CHECKEDHOT;
                }
            }
            else
            {
                stateID = ThemeUtil.CBS_UNCHECKEDNORMAL;
                if (!Enabled)
                {
                    stateID = ThemeUtil.CBS_UNCHECKEDDISABLED;
                }
                else if (_mouseDown)
                {
                    stateID = ThemeUtil.CBS_UNCHECKEDPRESSED;
                }
                else if (_hot)
                {
                    stateID = ThemeUtil.CBS_UNCHECKEDHOT;
                }
            }
            ThemeUtil.DrawBackground(g, ThemeUtil.BUTTON, ThemeUtil.BP_CHECKBOX, stateID, _checkBoxRectangle);
        }

        private void DrawCheckBoxNotThemed(Graphics g)
        {
            ButtonState buttonState;
            if (_checked)
            {
                buttonState = ButtonState.Checked;
                if (_mouseDown)
                    buttonState |= ButtonState.Pushed;
                if (!this.Enabled)
                    buttonState |= ButtonState.Inactive;
                ControlPaint.DrawCheckBox(g, _checkBoxRectangle, buttonState);
            }
            else
            {
                // Unchecked boxes are drawn pushed when pressed and also whenever the control is
                // disabled.
                buttonState = ButtonState.Normal;
                if (_mouseDown || !Enabled)
                    buttonState |= ButtonState.Pushed;
                if (!this.Enabled)
                    buttonState |= ButtonState.Inactive;
                ControlPaint.DrawCheckBox(g, _checkBoxRectangle, buttonState);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the check box area is invalidated, since only its pressed look changes.
            if (_checkBoxRectangle.Contains(e.X, e.Y) || (_autoCheck && _stringRectangle.Contains(e.X, e.Y)))
            {
                _mouseDown = true;
                Invalidate(_checkBoxRectangle);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Cleared on every release, even outside the hit area; the toggle happens only if the
            // release lands on the box, or on the caption with AutoCheck.
            _mouseDown = false;

            if (_checkBoxRectangle.Contains(e.X, e.Y) || (_autoCheck && _stringRectangle.Contains(e.X, e.Y)))
                Checked = !Checked;

            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            UpdateHot();
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _hot = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        private void UpdateHot()
        {
            UpdateRectangles();

            Point clientPoint = PointToClient(Control.MousePosition);
            bool hot = _checkBoxRectangle.Contains(clientPoint.X, clientPoint.Y) || (_autoCheck && _stringRectangle.Contains(clientPoint.X, clientPoint.Y));

            // Repaints only when hover actually changes, so moving within one area does not
            // repaint on each event.
            if (hot != _hot)
            {
                Invalidate();
                _hot = hot;
            }
        }

        private void UpdateRectangles()
        {
            // Example: client width 200 and SingleLine false give a 13x13 box at X 8, and a
            // caption at X 8 + 13 + 3 = 24 with width 200 - 8 - 3 - 13 = 176 and height
            // FontHeight.
            _stringRectangle = ClientRectangle;
            _checkBoxRectangle = ClientRectangle;

            int xPos = (_singleLine) ? 0 : 8;
            int spacing = 3;

            _checkBoxRectangle.X = _stringRectangle.X + xPos;
            _checkBoxRectangle.Width = 13;
            _checkBoxRectangle.Height = 13;

            _stringRectangle.X = _checkBoxRectangle.X + _checkBoxRectangle.Width + spacing;
            _stringRectangle.Width = _stringRectangle.Width - xPos - spacing - _checkBoxRectangle.Width;
            _stringRectangle.Height = FontHeight;
        }

        #region Public Properties

        [
        DefaultValue(true),
        Category("Appearance"),
        Bindable(true)
        ]
        public bool Checked
        {
            get { return _checked; }
            set
            {
                // Assigning the current value does nothing: no repaint, no child update, no
                // events.
                if (value != _checked)
                {
                    _checked = value;
                    OnCheckedChanged(EventArgs.Empty);
                }
            }
        }

        [
        Category("Behavior"),
        DefaultValue(true)
        ]
        public bool AutoCheck
        {
            get { return _autoCheck; }
            // Only decides whether the caption area counts for clicks and hover; the box itself
            // always responds.
            set { _autoCheck = value; }
        }

        [
        DefaultValue(true),
        Category("Appearance"),
        ]
        public bool SingleLine
        {
            get { return _singleLine; }
            // The setter does not invalidate, so the new layout shows at the next paint.
            set { _singleLine = value; }
        }

        #endregion

        /// <summary>
        /// This event is raised when the checked value of the control changes
        /// </summary>
        public event EventHandler CheckedChanged;
        /// <summary>
        /// Order: repaint, set each direct child's Enabled to Checked, raise CheckedChanged, then
        /// PropertyChanged for "Checked"; nested controls inherit the effect through their parent.
        /// </summary>
        protected virtual void OnCheckedChanged(EventArgs e)
        {
            Invalidate();

            foreach (Control c in Controls)
                c.Enabled = Checked;

            if (CheckedChanged != null)
                CheckedChanged(this, e);
            OnPropertyChanged(new PropertyChangedEventArgs("Checked"));
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Skipped when nothing is subscribed.
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }
    }
}
