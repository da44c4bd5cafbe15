/*
 * Shows a tooltip over disabled controls, which raise no mouse events themselves, by watching
 * mouse moves on their parent and finding the control under the pointer. Nothing appears until
 * SetTooltipForControls has run and Enabled is set true. _tooltipShowing and _tooltipControl track
 * the current target, so the tooltip is shown once per control and hidden when the pointer moves
 * elsewhere.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
    internal class TooltipForDisabledControlHelper
    {
        private readonly ToolTip _tooltip;
        private Control[] _controls;
        private string _info;
        private bool _tooltipShowing;
        private Control _tooltipControl;

        public TooltipForDisabledControlHelper(ToolTip tooltip)
        {
            _tooltip = tooltip;
        }

        public bool Enabled { get; set; }

        public void SetTooltipForControls(string info, params Control[] controls)
        {
            _controls = controls;
            _info = info;
            // Only the first control's parent is subscribed and searched. An empty array throws
            // IndexOutOfRangeException here.
            _controls[0].Parent.MouseMove += HandleMouseMove;
        }

        public void HandleMouseMove(object sender, MouseEventArgs e)
        {
            if (!Enabled || _controls == null || _controls.Length == 0)
            {
                return;
            }

            Control control = FindControlAtPoint(_controls[0].Parent, e.Location);
            if (control != null && !control.Enabled)
            {
                if (!_tooltipShowing || (_tooltipShowing && control != _tooltipControl))
                {
                    _tooltip.ShowAlways = true;
                    // The tooltip is placed at the control's centre, for example at (50, 15) for a
                    // 100x30 control.
                    _tooltip.Show(_info, control, control.Width / 2, control.Height / 2);
                    _tooltipShowing = true;
                    _tooltipControl = control;
                }
            }
            else
            {
                if (_tooltipControl != null && _tooltipShowing)
                {
                    _tooltip.Hide(_tooltipControl);
                    _tooltipShowing = false;
                    _tooltipControl = null;
                }
            }
        }

        private static Control FindControlAtPoint(Control container, Point pos)
        {
            foreach (Control child in container.Controls)
            {
                if (child.Visible)
                {
                    if (child.Bounds.Contains(pos))
                    {
                        // Shifts the point into the child's coordinates and prefers the deepest
                        // visible match. For example, (120, 40) over a child at (100, 30) becomes
                        // (20, 10).
                        return FindControlAtPoint(child, new Point(pos.X - child.Left, pos.Y - child.Top)) ?? child;
                    }
                }
            }
            return null;
        }
    }
}
