/*
 * Draws a text label that sizes itself to its text, wrapping at MaxWidth pixels. Each change of
 * Text or MaxWidth measures the text, stores that size and sets the client area to it. Painting
 * draws into the stored rectangle, and a resize from outside is undone by snapping back to it. A
 * flag shared by the layout and size-change code keeps the control's own resizes from being
 * reverted or recursing, and the designer shows no resize handles.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Garletor.MultiTerm.Desktop.Common
{
    [Designer(typeof(FixedHeightControlDesigner))]
    public class AutoSizeLabel : UserControl
    {
        /// <summary>
        /// True while the control itself sets ClientSize, so OnSizeChanged passes that change on
        /// instead of reverting it.
        /// </summary>
        private bool _updatingLayout;

        /// <summary>
        /// Last measured text size; zero until Text or MaxWidth first changes.
        /// </summary>
        private SizeF _textSize;

        private int _maxWidth = 300;

        public AutoSizeLabel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);

            // Need to update the layout
            UpdateLayout();
        }

        public int MaxWidth
        {
            get
            {
                return _maxWidth;
            }

            set
            {
                if (value <= 0)
                {
                    throw new System.ArgumentException("MaxWidth should be a positive value.", "MaxWidth");
                }

                _maxWidth = value;

                // Need to update the layout
                UpdateLayout();
            }
        }

        private void UpdateLayout()
        {
            try
            {
                _updatingLayout = true;

                using (Graphics g = CreateGraphics())
                {
                    StringFormat format = new StringFormat();
                    // Passing MaxWidth as the width makes the text wrap, so with the default of
                    // 300 a longer line breaks into several lines and only the height grows.
                    _textSize = g.MeasureString(Text, Font, MaxWidth, format);
                    // Rounded up so no glyph is cut: a measured 120.3 by 15.1 gives a 121 by 16
                    // client area.
                    ClientSize = new Size((int)System.Math.Ceiling(_textSize.Width), (int)System.Math.Ceiling(_textSize.Height));
                }
            }
            finally
            {
                _updatingLayout = false;
            }

            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            RectangleF textRect = new RectangleF(0, 0, _textSize.Width, _textSize.Height);
            StringFormat format = new StringFormat();
            e.Graphics.DrawString(Text, Font, SystemBrushes.WindowText, textRect, format);
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            // A resize made by the control itself; only on this path does the base handler, and so
            // the SizeChanged event, run.
            if (_updatingLayout)
            {
                base.OnSizeChanged(e);
                return;
            }

            // Setting ClientSize re-enters this method, which sees the flag and goes to the base
            // handler instead of looping.
            _updatingLayout = true;
            ClientSize = new Size((int)System.Math.Ceiling(_textSize.Width), (int)System.Math.Ceiling(_textSize.Height));
            _updatingLayout = false;
        }
    }

    internal class FixedHeightControlDesigner : ControlDesigner
    {
        public override SelectionRules SelectionRules
        {
            get
            {
                // Without the sizing rules the designer offers no resize handles, so the control
                // can only be moved.
                return SelectionRules.Moveable | SelectionRules.Visible;
            }
        }
    }
}
