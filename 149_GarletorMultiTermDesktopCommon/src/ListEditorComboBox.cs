/*
 * Owner-drawn drop-down-list combo box that paints its own text area, optional border and
 * drop-down button, and draws each item with an optional image from an IImageProvider. OnPaint
 * places the button with GetButtonRect, fills and borders the area to its left, then draws the
 * selected item by calling OnDrawItem with a rectangle it computes. The closed box and the open
 * list therefore share one drawing path. Item text and images are read by index from DataSource
 * (an IList, or an IListSource holding data rows) or from Items.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Common
{
    public class ListEditorComboBox : ComboBox
    {
        private BorderStyle _borderStyle;
        private IImageProvider _imageProvider;

        public event EventHandler BorderStyleChanged;

        public ListEditorComboBox()
        {
            // OwnerDrawFixed makes the list call OnDrawItem for each item, and UserPaint routes
            // the closed control through OnPaint, which draws the custom button and border.
            DrawMode = DrawMode.OwnerDrawFixed;

            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // DropDownList keeps the text area non-editable, so it only ever shows the selected
            // item painted by OnPaint.
            DropDownStyle = ComboBoxStyle.DropDownList;
            BackColor = Color.Transparent;
        }

        public IImageProvider ImageProvider
        {
            get { return _imageProvider; }
            set { _imageProvider = value; }
        }

        [DefaultValue(BorderStyle.None)]
        public BorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                // Repaints and raises BorderStyleChanged only on a real change; assigning the
                // current value does nothing.
                if (_borderStyle != value)
                {
                    _borderStyle = value;
                    Invalidate();
                    OnBorderStyleChanged();
                }
            }
        }
        /// <summary>
        /// Any style other than None and FixedSingle falls through to the Fixed3D width of 2.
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
                    default:
                    case BorderStyle.Fixed3D:
                        return 2;
                }
            }
        }
        /// <summary>
        /// Matches the button's top inset in GetButtonRect: 6 for None, 4 for FixedSingle, 2
        /// otherwise.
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
                    default:
                    case BorderStyle.Fixed3D:
                        return 2;
                }
            }
        }
        protected virtual void OnBorderStyleChanged()
        {
            if (BorderStyleChanged != null)
                BorderStyleChanged(this, EventArgs.Empty);
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Graphics g = pe.Graphics;
            Rectangle r = GetButtonRect();
            // The button looks pushed only while the left mouse button is down over it; this is
            // read from the current mouse state at paint time, not tracked by mouse events.
            bool hot = Control.MouseButtons == MouseButtons.Left && r.Contains(PointToClient(Control.MousePosition));

            ControlPaint.DrawComboButton(g, r, (hot) ? ButtonState.Pushed : ButtonState.Normal);

            using (Brush br = new SolidBrush(Color.White))
            {
                // Whitens the strip from the left edge to the button, at the button's height, so
                // the item text sits on white.
                g.FillRectangle(br, 0, r.Y, r.X - ClientRectangle.X, r.Height);
            }

            switch (BorderStyle)
            {
                case BorderStyle.FixedSingle:
                    ControlPaint.DrawBorder(g, new Rectangle(ClientRectangle.X, r.Y, r.X - ClientRectangle.X, r.Height), Color.Black, ButtonBorderStyle.Solid);
                    break;
                case BorderStyle.Fixed3D:
                    // The 3D border spans the full client width, including the button, while the
                    // single-line border stops at the button.
                    ControlPaint.DrawBorder3D(g, new Rectangle(ClientRectangle.X, r.Y, ClientRectangle.Width, ClientRectangle.Height - 2));
                    break;
                case BorderStyle.None:
                    break;
            }

            // A SelectedIndex of -1 means nothing is selected, so only the empty box is painted.
            if (SelectedIndex != -1)
            {
                Rectangle cr = Rectangle.Empty;
                switch (BorderStyle)
                {
                    case BorderStyle.None:
                        // The item rectangle sits left of the button, with its top depending on
                        // DroppedDown. OnDrawItem shifts it further down when the box is closed.
                        cr = new Rectangle(ClientRectangle.X + 3, (DroppedDown) ? r.Y + 2 : r.Y - 1, r.X - ClientRectangle.X - 2, r.Height - 2);
                        break;
                    case BorderStyle.FixedSingle:
                        cr = new Rectangle(ClientRectangle.X + 1, (DroppedDown) ? r.Y + 1 : r.Y - 1, r.X - ClientRectangle.X - 2, r.Height - 2);
                        break;
                    case BorderStyle.Fixed3D:
                        cr = new Rectangle(ClientRectangle.X + 1, (DroppedDown) ? r.Y + 1 : r.Y - 1, r.X - ClientRectangle.X - 2, r.Height - 2);
                        break;
                }
                using (Graphics theGraphics = CreateGraphics())
                {
                    // The Default state makes OnDrawItem fill the rectangle with the Window color
                    // rather than the highlight.
                    DrawItemEventArgs diea = new DrawItemEventArgs(theGraphics, Font, cr, SelectedIndex, DrawItemState.Default, Color.Black, Color.White);
                    OnDrawItem(diea);
                }
            }
        }
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;

            bool hot = ((e.State & DrawItemState.Selected) > 0);
            // selected is true only when the selected item is drawn while the list is closed,
            // which is the call made from OnPaint.
            bool selected = (SelectedIndex == e.Index && !DroppedDown);
            Rectangle r = e.Bounds;

            // Example: a closed box with FixedSingle draws the selected item 2 px lower than the
            // rectangle passed in.
            if (selected)
            {
                switch (BorderStyle)
                {
                    case BorderStyle.None:
                        r.Y += 3;
                        break;
                    case BorderStyle.FixedSingle:
                        r.Y += 2;
                        break;
                    case BorderStyle.Fixed3D:
                        r.Y += 1;
                        break;
                }
            }

            // The highlight back color is used only for a hot item inside the open list.
            using (Brush bkBrush = new SolidBrush((hot && !selected) ? e.BackColor : SystemColors.Window))
            {
                g.FillRectangle(bkBrush, r);
            }

            if (e.Index != -1)
            {
                string itemText = GetItemText(e.Index);
                Image image = GetItemImage(e.Index);
                if (image != null)
                {
                    e.Graphics.DrawImageUnscaled(image, r.Left + 1, r.Top + 1);
                    // After an image, the text starts 1 + image width + 3 px from the left edge; a
                    // 16 px image moves the text 20 px right and narrows it by 18.
                    r = new Rectangle(r.Left + 1 + image.Width + 3, r.Top, r.Width - (image.Width + 2), r.Height);
                }
                // Items in the open list use the given ForeColor, and the closed box uses
                // ControlText.
                using (Brush fgBrush = new SolidBrush((!selected) ? e.ForeColor : SystemColors.ControlText))
                {
                    g.DrawString(itemText, Font, fgBrush, r);
                }
            }
        }
        /// <summary>
        /// Images come only from an IList DataSource, looked up at the same index as the text.
        /// Items added through Items never get an image, and any other DataSource type throws.
        /// </summary>
        private Image GetItemImage(int index)
        {
            if (ImageProvider == null)
                return null;
            if (DataSource != null)
            {
                if (DataSource is IList)
                {
                    IList list = (IList)DataSource;
                    Object item = list[index];
                    return ImageProvider.GetItemImage(item);
                }
                else
                    throw new Exception("Unrecognized datasource for use with images: " + DataSource.GetType().ToString());
            }
            return null;
        }
        /// <summary>
        /// For IList items, DisplayMember is read by reflection, with ToString when no such
        /// property exists. A property value that is not a string is converted to text. For IListSource,
        /// only DataRowView and DataRow are read, by column name, and anything else throws.
        /// </summary>
        private string GetItemText(int index)
        {
            if (DataSource != null)
            {
                if (DataSource is IList)
                {
                    IList list = (IList)DataSource;
                    Object item = list[index];
                    // Assumes the entry is not null; calling GetType on a null entry throws.
                    Type t = item.GetType();
                    PropertyInfo propInfo = t.GetProperty(this.DisplayMember);
                    if (propInfo == null)
                        return item.ToString();
                    else
                        return Convert.ToString(propInfo.GetValue(item, null));
                }
                else if (DataSource is IListSource)
                {
                    IListSource listSource = (IListSource)DataSource;
                    IList list = listSource.GetList();
                    Object item = list[index];
                    if (item is DataRowView)
                    {
                        DataRowView drv = (DataRowView)item;
                        DataRow dr = drv.Row;
                        Object obj = dr[DisplayMember];
                        return obj.ToString();
                    }
                    else if (item is DataRow)
                    {
                        DataRow dr = (DataRow)item;
                        Object obj = dr[DisplayMember];
                        return obj.ToString();
                    }
                    else
                        throw new Exception("Datasource is IListSource, but contains unrecognized dataobjects: " + item.GetType().ToString());
                }
                else
                    throw new Exception("Unrecognized datasource: " + DataSource.GetType().ToString());
            }
            // Without a DataSource, the text is the ToString of the entry in Items.
            return Items[index].ToString();
        }
        /// <summary>
        /// The button is a square whose side is the client height minus the top inset, flush right,
        /// or 2 px in from the right for Fixed3D. Example: a 21 px high FixedSingle box gives a
        /// 17x17 button at y=4.
        /// </summary>
        private Rectangle GetButtonRect()
        {
            int width;
            switch (_borderStyle)
            {
                case BorderStyle.None:
                    width = ClientRectangle.Height - 6;
                    return new Rectangle(ClientRectangle.X + ClientRectangle.Width - width, ClientRectangle.Y + 6, width, width);
                case BorderStyle.FixedSingle:
                    width = ClientRectangle.Height - 4;
                    return new Rectangle(ClientRectangle.X + ClientRectangle.Width - width, ClientRectangle.Y + 4, width, width);
                default:
                case BorderStyle.Fixed3D:
                    width = ClientRectangle.Height - 4;
                    return new Rectangle(ClientRectangle.X + ClientRectangle.Width - width - 2, ClientRectangle.Y + 2, width, width);
            }
        }

        /// <summary>
        /// Supplies the image for one data item; returning null draws the item without an image.
        /// </summary>
        public interface IImageProvider
        {
            Image GetItemImage(Object item);
        }
    }
}
