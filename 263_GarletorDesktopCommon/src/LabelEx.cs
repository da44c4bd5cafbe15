using System.Windows.Forms;
using System.Drawing;

namespace Garletor.Desktop.Common
{
    /// <summary>
    /// Derived from Label, defines number of new properties
    ///
    /// It provides trimming (no wrapping) of the text.
    /// </summary>
    public class LabelEx : Label
    {
        // Member vars
        private StringTrimming _trimming;

        #region Constructors

        public LabelEx()
            : base()
        {
            _trimming = StringTrimming.None;

            // If this style is set to true, the control will not send an
            // erase background message before the Paint message occurs,
            // resulting in less of a flicker.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // If set to true, this control will draw its own background

            // and not allow the operating system to do it. This allows
            // the drawing code to elimiate flicker and
            // create various alpha transparencies.
            this.SetStyle(ControlStyles.UserPaint, true);
            // If set to true and DoubleBuffer is true,
            // the control will paint in the message loop and not
            // in response to the OnPaint message when called
            // by the runtime.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Indicates whether the text should be trimmed
        /// when string is longer then the width of the label
        /// </summary>
        public StringTrimming Trimming
        {
            get { return _trimming; }
            set
            {
                _trimming = value;
                // Repaints so the new trimming shows at once.
                Invalidate();
            }
        }
        #endregion

        #region Overloaded methods
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
        }

        /// <summary>
        /// This method add clipping and trimming to the standard
        /// Lable functinality
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Create the string format
            Graphics g;
            StringFormat format;

            g = e.Graphics;
            // Built fresh on each paint from TextAlign, RightToLeft, UseMnemonic and AutoSize, so
            // changes to those take effect on the next paint.
            format = CreateStringFormat();

            // Add trimming properties
            format.Trimming = _trimming;
            if (_trimming != StringTrimming.None)
                format.FormatFlags |= StringFormatFlags.NoWrap;

            using (Brush b = new SolidBrush(ForeColor))
            {
                // base.OnPaint is not called, so this replaces the Label's own text drawing. The
                // background still comes from OnPaintBackground. When trimming is set, NoWrap keeps
                // long text on one line and trimming applies at its end; otherwise long text wraps
                // at word breaks inside the rectangle.
                g.DrawString(Text, Font, b, ClientRectangle, format);
            }
        }

        #endregion

        #region Utils
    private StringFormat CreateStringFormat()
    {
      StringFormat stringFormat = StringFormatForAlignment(TextAlign);

      // Adjust string format depending on various proprties
      if (RightToLeft == RightToLeft.Yes)
        stringFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

      // With mnemonics off, an "&" is drawn literally. Otherwise it is consumed, and the following
      // letter is underlined only when keyboard cues are shown.
      if (!UseMnemonic)
        stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
      else if (ShowKeyboardCues)
        stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
      else
        stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;

      // An auto-sized label counts trailing spaces in its size, so they are kept when drawing too.
      if (AutoSize)
        stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

      return stringFormat;
    }

        //
        // utility to convert from ContentAlignment to StringFormat
        //
        internal static StringFormat StringFormatForAlignment(ContentAlignment align)
        {
         StringFormat stringFormat = new StringFormat();

         stringFormat.Alignment = TranslateAlignment(align);
         stringFormat.LineAlignment = TranslateLineAlignment(align);

         return stringFormat;
        }

        /// <summary>
        /// ContentAlignment uses one bit per position, so masking with the three right-hand values
        /// tests the column. Right is tested before center: MiddleRight gives Far, TopCenter gives
        /// Center, and TopLeft gives Near.
        /// </summary>
        internal static StringAlignment TranslateAlignment(ContentAlignment align)
        {
          StringAlignment stringAlignment;

          if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
            stringAlignment = StringAlignment.Far;
        else if ((align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
            stringAlignment = StringAlignment.Center;
        else
            stringAlignment = StringAlignment.Near;

          return stringAlignment;
        }

        internal static StringAlignment TranslateLineAlignment(ContentAlignment align)
        {
          StringAlignment stringAlignment;

          // The same test for the row: BottomCenter gives Far, MiddleLeft gives Center, and any
          // top value gives Near.
          if ((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
            stringAlignment = StringAlignment.Far;
        else if ((align & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
            stringAlignment = StringAlignment.Center;
        else
            stringAlignment = StringAlignment.Near;

          return stringAlignment;
        }
        #endregion
    }
}
