/*
 * Draws a drop-down-list combo box entirely by hand, so it can show no border, a single-line
 * border or a 3D border, and an optional image beside each item. OnPaint draws the drop button
 * from GetButtonRect, fills the text area, draws the border for the current BorderStyle, and then
 * paints the selected item by calling OnDrawItem itself; rows in the open list go through the same
 * OnDrawItem. Item text comes from DataSource, read from an IList through the DisplayMember
 * property or from an IListSource of DataRowView or DataRow objects, or else from Items. Images
 * come from ImageProvider and only with an IList DataSource.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Data;

namespace Garletor.Platform.UI.DataListControl
{
    public class ListEditorComboBox : ComboBox
    {
        #region Public Interface
        /// <summary>
        /// Implemented by callers to supply an image for a bound data item; a null image draws the
        /// item as text only.
        /// </summary>
        public interface IImageProvider
        {
            Image GetItemImage(object item);
        }

        public IImageProvider ImageProvider { get; set; }

        /// <summary>
        /// The attribute matches the field's initial value of None, so the designer does not
        /// serialize the default.
        /// </summary>
        [DefaultValue(BorderStyle.None)]
        public BorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                // Setting the same style again does nothing; a real change repaints the control
                // and raises BorderStyleChanged.
                if (_borderStyle != value)
                {
                    _borderStyle = value;
                    Invalidate();
                    OnBorderStyleChanged();
                }
            }
        }

        #endregion

        #region Construction
        public ListEditorComboBox()
            : base()
        {
            // 'Ownerdraw' is required if we want to draw an border of 
            // a different style than fixed single.
            DrawMode = DrawMode.OwnerDrawFixed;

            // UserPaint makes OnPaint draw the whole face of the control, and transparent back
            // colour support is needed for the Transparent BackColor set below.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // DropDownList gives the box no edit field, so it shows only the painted selected
            // item.
            DropDownStyle = ComboBoxStyle.DropDownList;
            BackColor = Color.Transparent;
        }
        #endregion

        #region Private variables & properties and their auto-generated stuff
        private BorderStyle _borderStyle = BorderStyle.None;

        /// <summary>
        /// Border thickness in pixels for each style: 0 for None, 1 for FixedSingle, and 2 for
        /// Fixed3D or any other value.
        /// </summary>
        internal int BorderWidth
        {
            get
            {
                switch (BorderStyle)
                {
                    case BorderStyle.None:
                        return 0;
                    case BorderStyle.FixedSingle:
                        return 1;
                    case BorderStyle.Fixed3D:
                    default:
                        return 2;
                }
            }
        }

        /// <summary>
        /// Vertical offset for each style (6, 4 or 2 pixels), the same amounts GetButtonRect uses
        /// to move the button down from the top edge.
        /// </summary>
        internal int TopOffset
        {
            get
            {
                switch (BorderStyle)
                {
                    case BorderStyle.None:
                        return 6;
                    case BorderStyle.FixedSingle:
                        return 4;
                    case BorderStyle.Fixed3D:
                    default:
                        return 2;
                }
            }
        }
        #endregion

        #region Events and event delegates

        // Event for the BorderStyle property.
        public event EventHandler BorderStyleChanged;

        protected virtual void OnBorderStyleChanged()
        {
            if (BorderStyleChanged != null)
                BorderStyleChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Event overrides
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            Graphics g = pe.Graphics;

            Rectangle buttonRectangle = GetButtonRect();

            // The button is drawn pushed only while the left mouse button is held with the cursor
            // over it.
            bool mouseOver = (MouseButtons == MouseButtons.Left) && buttonRectangle.Contains(PointToClient(Control.MousePosition));
            ControlPaint.DrawComboButton(g, buttonRectangle, mouseOver ? ButtonState.Pushed : ButtonState.Normal);

            // The text area, from the left edge to the button and as tall as the button, is filled
            // white before the border and item are drawn over it.
            using (Brush backGroundBrush = new SolidBrush(Color.White))
            {
                g.FillRectangle(backGroundBrush, 0, buttonRectangle.Y,
                    buttonRectangle.X - ClientRectangle.X, buttonRectangle.Height);
            }

            switch (BorderStyle)
            {
                case BorderStyle.FixedSingle:
                    // The single border encloses only that text area; the 3D border below spans
                    // the full client width, starts at the button's top and is two pixels shorter
                    // than the client height.
                    ControlPaint.DrawBorder(g, new Rectangle(
                        ClientRectangle.X, buttonRectangle.Y, buttonRectangle.X - ClientRectangle.X, buttonRectangle.Height),
                        Color.Black, ButtonBorderStyle.Solid);
                    break;
                case BorderStyle.None:
                    // Do nothing
                    break;
                case BorderStyle.Fixed3D:
                default:
                    ControlPaint.DrawBorder3D(g, new Rectangle(
                        ClientRectangle.X, buttonRectangle.Y, ClientRectangle.Width, ClientRectangle.Height - 2));
                    break;
            }

            // Draw the selected item.
            if (SelectedIndex != -1)
            {
                // Item rectangle for each style: while the list is open it sits lower (Y+2 or Y+1)
                // than when closed (Y-1), and OnDrawItem then moves a closed box's item down again
                // by 3, 2 or 1 pixels.
                Rectangle recItem = Rectangle.Empty;
                switch (BorderStyle)
                {
                    case BorderStyle.None:
                        recItem = new Rectangle(ClientRectangle.X + 3, DroppedDown ? buttonRectangle.Y + 2 : buttonRectangle.Y - 1,
                            buttonRectangle.X - ClientRectangle.X - 2, buttonRectangle.Height - 2);
                        break;
                    case BorderStyle.FixedSingle:
                        recItem = new Rectangle(ClientRectangle.X + 1, DroppedDown ? buttonRectangle.Y + 1 : buttonRectangle.Y - 1,
                            buttonRectangle.X - ClientRectangle.X - 2, buttonRectangle.Height - 2);
                        break;
                    case BorderStyle.Fixed3D:
                        recItem = new Rectangle(ClientRectangle.X + 1, DroppedDown ? buttonRectangle.Y + 1 : buttonRectangle.Y - 1,
                            buttonRectangle.X - ClientRectangle.X - 2, buttonRectangle.Height - 2);
                        break;
                    default:
                        break;
                }
                using (Graphics gr = CreateGraphics())
                {
                    // A DrawItem event built for the selected index sends the closed box through
                    // the same item drawing as the open list, using the paint event's Graphics.
                    DrawItemEventArgs diea = new DrawItemEventArgs(g, Font, recItem, SelectedIndex, DrawItemState.Default, Color.Black, Color.White);
                    OnDrawItem(diea);
                }
            }
        }

        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;

            // focused is the Selected draw state of a list row; _selected marks the selected item
            // drawn while the list is closed, which includes the call made from OnPaint.
            bool focused = (e.State & DrawItemState.Selected) > 0;
            bool _selected = (SelectedIndex == e.Index && !DroppedDown);

            Rectangle bounds = e.Bounds;

            if (_selected)
            {
                switch (BorderStyle)
                {
                    case BorderStyle.None:
                        bounds.Y += 3;
                        break;
                    case BorderStyle.FixedSingle:
                        bounds.Y += 2;
                        break;
                    case BorderStyle.Fixed3D:
                    default:
                        bounds.Y += 1;
                        break;
                }
            }

            // Only a highlighted row in the open list gets the highlight back colour; everything
            // else, including the closed box, gets the window colour.
            using (Brush brush = new SolidBrush(focused && !_selected ? e.BackColor : SystemColors.Window))
            {
                g.FillRectangle(brush, bounds);
            }

            if (e.Index != -1)
            {
                string text = GetItemText(e.Index);
                Image image = GetItemImage(e.Index);

                // With an image, text starts the image width plus 4 pixels right of the left edge;
                // for a 16-pixel image the text begins at Left+20 and loses 18 pixels of width.
                if (image != null)
                {
                    e.Graphics.DrawImageUnscaled(image, bounds.Left + 1, bounds.Top + 1);
                    bounds = new Rectangle(bounds.Left + 1 + image.Width + 3,
                        bounds.Top, bounds.Width - (image.Width + 2), bounds.Height);
                }

                // Text in the closed box uses ControlText; list rows use the colour supplied with
                // the event.
                using (Brush brush = new SolidBrush(_selected ? SystemColors.ControlText : e.ForeColor))
                {
                    g.DrawString(text, Font, brush, bounds);
                }
            }
        }

        /// <summary>
        /// Images need both an ImageProvider and an IList DataSource; any other DataSource type
        /// throws, and unbound Items get no image.
        /// </summary>
        private Image GetItemImage(int index)
        {
            if (ImageProvider == null)
                return null;

            if (DataSource != null)
            {
                IList list = DataSource as IList;
                if (list != null)
                {
                    object data = list[index];
                    return ImageProvider.GetItemImage(data);
                }
                throw new Exception("Unrecognized datasource for use with images: " + DataSource.GetType().ToString());
            }
            return null;
        }

        private string GetItemText(int index)
        {
            if (DataSource != null)
            {
                if (DataSource is IList)
                {
                    IList list = (IList)DataSource;
                    object data = list[index];
                    Type dataType = data.GetType();
                    // The item's DisplayMember property value is converted to text; without such
                    // a property the item's own ToString is used.
                    PropertyInfo pi = dataType.GetProperty(DisplayMember);
                    if (pi != null)
                        return Convert.ToString(pi.GetValue(data, null));
                    else
                        return data.ToString();
                }
                else if (DataSource is IListSource)
                {
                    // For an IListSource such as a DataTable, items come from GetList, and their
                    // text comes from the DisplayMember column of the underlying DataRow.
                    IListSource source = (IListSource)DataSource;

                    IList list = source.GetList();

                    object obj = list[index];
                    DataRowView view = obj as DataRowView;
                    if (view != null)
                    {
                        DataRow row = view.Row;
                        object textObj = row[DisplayMember];
                        return textObj.ToString();
                    }
                    DataRow dataRow = obj as DataRow;
                    if (dataRow != null)
                    {
                        object textObj = dataRow[DisplayMember];
                        return textObj.ToString();
                    }
                    // Any other element type throws instead of falling back to ToString.
                    throw new Exception("Datasource is IListSource, but contains unrecognized dataobjects: " + obj.GetType().ToString());
                }
                else
                    throw new Exception("Unrecognized datasource: " + DataSource.GetType().ToString());
            }
            // Unbound combo box: the item's own ToString is used and DisplayMember is ignored.
            return Items[index].ToString();
        }

        private Rectangle GetButtonRect()
        {
            // Calculate the button rectangle.
            int buttonSize;
            // The square button's side is the client height minus the top offset. For a control 20
            // pixels high, None gives a 14-pixel button at Y+6 and FixedSingle a 16-pixel button
            // at Y+4. Fixed3D gives a 16-pixel button at Y+2, set 2 pixels further in from the
            // right edge.
            switch (_borderStyle)
            {
                case BorderStyle.None:
                    buttonSize = ClientRectangle.Height - 6;
                    return new Rectangle(
                        ClientRectangle.X + ClientRectangle.Width - buttonSize,
                        ClientRectangle.Y + 6,
                        buttonSize,
                        buttonSize);
                case BorderStyle.FixedSingle:
                    buttonSize = ClientRectangle.Height - 4;
                    return new Rectangle(
                        ClientRectangle.X + ClientRectangle.Width - buttonSize,
                        ClientRectangle.Y + 4,
                        buttonSize,
                        buttonSize);
                case BorderStyle.Fixed3D:
                default:
                    buttonSize = ClientRectangle.Height - 4;
                    return new Rectangle(
                        ClientRectangle.X + ClientRectangle.Width - buttonSize - 2,
                        ClientRectangle.Y + 2,
                        buttonSize,
                        buttonSize);
            }
        }

        #endregion
    }
}
