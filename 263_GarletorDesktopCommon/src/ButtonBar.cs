/*
 * Draws a left-docked vertical column of toolbar-style buttons, one per item group, each showing
 * its group's active item icon and name. Mouse handlers keep hovered, pressed and
 * drop-down-pressed groups in fields and invalidate only the affected rectangles, and painting
 * reads those fields to pick each button's look. Releasing a multi-item group's drop-down strip
 * opens a nested popup control beside the bar that lists every item of the group. Groups that do
 * not fit the height give way to a chevron whose context menu lists them. Picking an item in the
 * popup or the menu sets the group's ActiveItem and then ActiveGroup, which raises
 * ActiveItemChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	public class ButtonBar : System.Windows.Forms.Panel
	{
		#region Variables

		/// <summary>
		/// Size of every group button; its width plus twice ButtonPadding gives the bar width in
		/// UpdateWidth.
		/// </summary>
		private Size _buttonSize;
        /// <summary>
        /// Offset of the 32x32 icon from a button's top-left corner.
        /// </summary>
        private Point _imagePosition;
        /// <summary>
        /// Text box relative to a button's origin; DrawGroup narrows it by _dropDownWidth for
        /// groups with more than one item.
        /// </summary>
        private Rectangle _textRectangle;
		private ButtonBarItemGroup _activeGroup;
		/// <summary>
		/// Group under the mouse; drives the hover look and the bar's tooltip.
		/// </summary>
		private ButtonBarItemGroup _hoveredGroup;
		/// <summary>
		/// Group pressed on its main part; it becomes ActiveGroup on mouse up.
		/// </summary>
		private ButtonBarItemGroup _pressedGroup;
		/// <summary>
		/// Group whose drop-down strip was pressed; on mouse up its popup is shown.
		/// </summary>
		private ButtonBarItemGroup _dropDownPressedGroup;

		private int _buttonPadding = DEFAULTBUTTONPADDING;
		/// <summary>
		/// Pixel width of the drop-down strip at a multi-item button's right edge, used both for
		/// drawing and for hit testing.
		/// </summary>
		private int _dropDownWidth = 13;
		private int _chevronHeight = 16;
		/// <summary>
		/// Set only by OnPaint, so IsOnChevron answers from the layout of the most recent paint.
		/// </summary>
		private bool _showChevron;
		private bool _chevronPressed;
		private bool _chevronHovered;

		private ButtonBarItemGroupCollection _groups = new ButtonBarItemGroupCollection();

		/// <summary>
		/// Maps each group to its popup, created on first use in ShowForm and reused afterwards.
		/// </summary>
		private System.Collections.Hashtable _forms = new System.Collections.Hashtable();
		public delegate void ButtonBarItemEventHandler(ButtonBar buttonBar, ButtonBarItem item);
		public event ButtonBarItemEventHandler ActiveItemChanged;

		private System.Windows.Forms.ImageList _images;
		private System.Windows.Forms.ToolTip _toolTip;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Public instance fields, not constants; with these defaults the bar is 2 * 3 + 86 = 92
		/// pixels wide.
		/// </summary>
		public Size DEFAULTBUTTONSIZE = new Size(86, 66);
		public Point DEFAULTIMAGEPOSITION = new Point(26, 4);
		public Rectangle DEFAULTTEXTRECTANGLE = new Rectangle(5, 36, 76, 25);
		public const int DEFAULTBUTTONPADDING = 3;


		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new buttonbar control for use on the desktop.
		/// </summary>
		public ButtonBar() : base()
		{
            // This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The control paints everything itself, double-buffered; ResizeRedraw repaints on
			// height changes so group visibility and the chevron are worked out again.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);

			Dock = DockStyle.Left;

			_buttonSize = DEFAULTBUTTONSIZE;
			_imagePosition = DEFAULTIMAGEPOSITION;
			_textRectangle = DEFAULTTEXTRECTANGLE;

			// Runs after the defaults are copied so the first width uses them.
			UpdateWidth();
		}

		#endregion
		#region Properties

		public ButtonBarItemGroupCollection Groups
		{
			get { return _groups; }
		}

		#endregion

		public ButtonBarItemGroup ActiveGroup
		{
			get
			{
				return _activeGroup;
			}
			// Both the old and the new button rectangles are invalidated so the highlight moves;
			// the event fires on every assignment, even when the same group is set again.
			set
			{
				if (_activeGroup != null)
				{
					Rectangle rect = GetGroupRect(_activeGroup);
					Invalidate(rect);
				}
				_activeGroup = value;
				if (_activeGroup != null)
				{
					Rectangle rect = GetGroupRect(_activeGroup);
					Invalidate(rect);
				}
                OnActiveItemChanged(_activeGroup != null ? _activeGroup.ActiveItem : null);
            }
		}

		/// <summary>
		/// Searches groups, then their items, in order and returns the first item whose Tag
		/// matches; == on object operands compares references, so an equal but separately boxed
		/// value does not match. Both outputs are null when nothing matches.
		/// </summary>
		public void FindByTag(object tag, out ButtonBarItemGroup group, out ButtonBarItem item)
		{
			foreach (ButtonBarItemGroup g in Groups)
			{
				foreach (ButtonBarItem i in g)
				{
					if (i.Tag == tag)
					{
						group = g;
						item = i;
						return;
					}
				}
			}
			group = null;
			item = null;
		}

		/// <summary>
		/// A group counts as visible when its bottom edge plus room kept for the chevron (padding
		/// plus chevron height) stays above the client height. With defaults and height 300, group
		/// 3 ends at 210 + 66 + 19 = 295 and shows, while group 4 needs 279 + 85 = 364 and does
		/// not.
		/// </summary>
		public bool IsGroupVisible(int index)
		{
			return GetGroupRect(index).Top + ButtonSize.Height +
				(index < Groups.Count ? ButtonPadding + _chevronHeight : 0) <  this.ClientSize.Height;
		}

		public bool IsGroupVisible(ButtonBarItemGroup group)
		{
			// IndexOf yields -1 for a group not in the collection; GetGroupRect then returns an
			// empty rectangle whose Top is 0.
			int index = GetGroupIndex(group);
			return IsGroupVisible(index); 
		}

		#region Properties

		public Size ButtonSize
		{
			get
			{
				return _buttonSize;
			}
			set
			{
				_buttonSize = value;
				UpdateWidth();
			}
		}

		public Point ImagePosition
		{
			get
			{
				return _imagePosition;
			}
			set
			{
				_imagePosition = value;
			}
		}

		public Rectangle TextRectangle
		{
			get
			{
				return _textRectangle;
			}
			set
			{
				_textRectangle = value;
			}
		}

		public int ButtonPadding
		{
			get
			{
				return _buttonPadding;
			}
			set
			{
				_buttonPadding = value;
				UpdateWidth();
			}
		}

		/// <summary>
		/// Only the width changes; the height is kept, since docking sets it.
		/// </summary>
		private void UpdateWidth()
		{
			ClientSize = new Size(2 * ButtonPadding + ButtonSize.Width, this.ClientSize.Height);
		}
		#endregion
		#region Painting and mouse events

		/// <summary>
		/// A press is recorded as either the main part or the drop-down strip of the group under
		/// the cursor. The chevron menu opens on the press itself, not on release.
		/// </summary>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseDown (e);

			bool isDropDownPart;
			ButtonBarItemGroup down = GetGroupAtPoint(e.X, e.Y, out isDropDownPart);
			if (down != null)
			{
				if (isDropDownPart)
				{
					_dropDownPressedGroup = down;
					InvalidateGroup(_dropDownPressedGroup);
				}
				else
				{
					_pressedGroup = down;
					InvalidateGroup(_pressedGroup);
				}
			}
			bool chevron = IsOnChevron(e.X, e.Y);
			if (_chevronPressed != chevron)
			{
				_chevronPressed = chevron;
				InvalidateChevron();
				ShowChevronMenu(); 
			}
		}

		/// <summary>
		/// The release is not hit-tested, so a pending press completes wherever the button is
		/// released on the control.
		/// </summary>
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseUp (e);

			if (_pressedGroup != null)
			{
				ButtonBarItemGroup temp = _pressedGroup;
				_pressedGroup = null;
				ActiveGroup = temp;
			}
			if (_dropDownPressedGroup != null)
			{
				ButtonBarItemGroup temp = _dropDownPressedGroup;
				// The rectangle is taken before the field is cleared, so the strip is repainted
				// unpressed.
				Rectangle rect = GetGroupRect(_dropDownPressedGroup);
				_dropDownPressedGroup = null;
				Invalidate(rect);
				ShowForm(temp);
			}
			if (_chevronPressed)
			{
				_chevronPressed = false;
				InvalidateChevron();
			}
		}

		/// <summary>
		/// Creates the popup for a group on first use and adds it to the top-level form at child
		/// index 0, putting it in front of the form's other controls. Its location is computed in
		/// bar coordinates (right edge, the group's top minus padding and the 2-pixel border),
		/// mapped to the screen and then to the form's client area.
		/// </summary>
		private void ShowForm(ButtonBarItemGroup group)
		{
			ButtonBarForm form = (ButtonBarForm) _forms[group];

			if (form == null)
			{
				form = new ButtonBarForm(this, group);
				form.Visible = false;
				this.FindForm().Controls.Add(form);
				this.FindForm().Controls.SetChildIndex(form, 0);
				_forms[group] = form;
			}

			// Resizes to the current item count and button size before showing.
			form.UpdateSize();
			Rectangle rect = GetGroupRect(group);

			form.Location = this.FindForm().PointToClient(
				this.PointToScreen(new Point(this.Width, rect.Top - ButtonPadding - 2)));
			form.Visible = true;
		}

		/// <summary>
		/// Builds a fresh context menu from the groups that do not fit. A group with one item and
		/// no name is added as that item directly; any other becomes a submenu headed by the
		/// group's name and icon. The entry for the active item is checked, and the menu opens at
		/// the bar's bottom-left corner.
		/// </summary>
		private void ShowChevronMenu()
		{
			List<ToolStripMenuItem> items = new List<ToolStripMenuItem>();
			for (int i = 0; i < Groups.Count; ++i)
			{
				if (!IsGroupVisible(i))
				{
					if (Groups[i].Count == 1 && Groups[i].Name == null)
					{
						items.Add(CreateMenuItem(Groups[i][0],  ActiveGroup == Groups[i]));
						continue;
					}
					ToolStripMenuItem item = new ToolStripMenuItem(Groups[i].Name);
					item.Image = Groups[i].Icon.ToBitmap();
					foreach (ButtonBarItem subItem in Groups[i])
						item.DropDownItems.Add(CreateMenuItem(subItem, ActiveGroup == Groups[i] && Groups[i].ActiveItem == subItem));
					items.Add(item);
				}
			}
			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Items.Clear();
			menu.Items.AddRange(items.ToArray());
			Rectangle rect = GetChevronRect();
			menu.Show(this, new Point(0, Height));
		}

		/// <summary>
		/// Wraps the item in a CommandBarCheckBox with a 16x16 icon and the item in its Tag, so the
		/// click handler can find it, and returns the ToolStripMenuItem it produces.
		/// </summary>
		private ToolStripMenuItem CreateMenuItem(ButtonBarItem item, bool isActive)
		{
			CommandBarCheckBox menuItem = new CommandBarCheckBox(new Icon(item.Icon, 16, 16), 
				item.Name, item.ToolTip, item.StatusLine);
			menuItem.Checked = isActive;
			menuItem.Tag = item;
			menuItem.Click += new EventHandler(CommandBarCheckBox_Click);
			return menuItem.CreateToolStripMenuItem();
		}

		private void CommandBarCheckBox_Click(object sender, EventArgs e)
		{
			ButtonBarItem item = (ButtonBarItem) ((CommandBarCheckBox) sender).Tag;
			// The group's item is set before ActiveGroup so that the event raised by the setter
			// carries the newly chosen item.
			item.Group.ActiveItem = item;
			ActiveGroup = item.Group;
		}

		/// <summary>
		/// The hover state and the tooltip change only when the cursor moves to a different group
		/// or off any group; chevron hover is tracked on its own.
		/// </summary>
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseMove (e);
			
			ButtonBarItemGroup hovered = GetGroupAtPoint(e.X, e.Y);

			if (hovered != _hoveredGroup)
			{
				if (_hoveredGroup != null)
				{
					// The old rectangle is found before the field is cleared, so it repaints
					// without the hover look.
					Rectangle rect = GetGroupRect(_hoveredGroup);
					_hoveredGroup = null;
					Invalidate(rect);
				}
				_hoveredGroup = hovered;
				if (_hoveredGroup != null)
				{
					InvalidateGroup(_hoveredGroup);
				}

				// The tooltip shows the hovered group's active item, not the group.
				_toolTip.SetToolTip(this, hovered != null ? hovered.ActiveItem.ToolTip : "");
			}
			bool chevron = IsOnChevron(e.X, e.Y);
			if (_chevronHovered != chevron)
			{
				_chevronHovered = chevron;
				InvalidateChevron();
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter (e);
		}

		/// <summary>
		/// Clears every transient hover and press state, including the chevron's, so no button
		/// stays highlighted after the cursor leaves.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);

			if (_hoveredGroup != null)
			{
				ButtonBarItemGroup temp = _hoveredGroup;
				_hoveredGroup = null;
				_toolTip.SetToolTip(this, "");
				InvalidateGroup(temp);
			}
			if (_pressedGroup != null)
			{
				Rectangle rect = GetGroupRect(_pressedGroup);
				_pressedGroup = null;
				Invalidate(rect);
			}
			if (_dropDownPressedGroup != null)
			{
				Rectangle rect = GetGroupRect(_dropDownPressedGroup);
				_dropDownPressedGroup = null;
				Invalidate(rect);
			}
			_chevronHovered = false;
			_chevronPressed = false;
			InvalidateChevron();
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);
		}

		protected virtual void OnActiveItemChanged(ButtonBarItem item) 
		{
			if (ActiveItemChanged != null)
				ActiveItemChanged(this, item);

		}

		private ButtonBarItemGroup GetGroupAtPoint(int x, int y)
		{
			bool isDropDownPart;
			return GetGroupAtPoint(x, y, out isDropDownPart);
		}

		/// <summary>
		/// A point lies in group index = y / (padding + height) if it is past the top gap, the
		/// whole button fits the client height and the group is visible. With defaults the stride
		/// is 69: y = 100 gives index 1 with offset 31, a hit, while y = 70 gives offset 1 and
		/// falls in the gap. The drop-down strip starts past x = 3 + 86 - 13 = 76.
		/// </summary>
		private ButtonBarItemGroup GetGroupAtPoint(int x, int y, out bool isDropDownPart)
		{
			if (x < ButtonPadding || x > 2 * ButtonPadding + ButtonSize.Width)
			{
				isDropDownPart = false;
				return null;
			}
			int index = y / (ButtonPadding + ButtonSize.Height);
			int offset = y % (ButtonPadding + ButtonSize.Height);
			ButtonBarItemGroup group = 
				(index < Groups.Count 
				&& offset > ButtonPadding 
				&& y + ButtonSize.Height - offset <= ClientRectangle.Height
				&& IsGroupVisible(index)
				? Groups[index] : null);
			isDropDownPart = group != null && group.Count > 1 && x > ButtonPadding + ButtonSize.Width - _dropDownWidth;
			return group;
		}

		private int GetGroupIndex(ButtonBarItemGroup group)
		{
			return Groups.IndexOf(group);
		}

		/// <summary>
		/// Index -1 and indexes past the end give Rectangle.Empty.
		/// </summary>
		private Rectangle GetGroupRect(int index)
		{
			if (index >= 0 && index < Groups.Count)
				return new Rectangle(ButtonPadding, ButtonPadding + index * (ButtonPadding + _buttonSize.Height), 
					_buttonSize.Width, _buttonSize.Height);
			return Rectangle.Empty;
		}

		private Rectangle GetGroupRect(ButtonBarItemGroup group)
		{
			int index = GetGroupIndex(group);
			return GetGroupRect(index);
		}

		private Rectangle GetChevronRect()
		{
			return new Rectangle(ButtonPadding, ClientRectangle.Height - _chevronHeight - ButtonPadding, 
				ButtonSize.Width, _chevronHeight);
		}

		/// <summary>
		/// False whenever the last paint drew no chevron.
		/// </summary>
		private bool IsOnChevron(int x, int y)
		{
			return _showChevron ? GetChevronRect().Contains(x, y) : false;
		}

		private void InvalidateGroup(ButtonBarItemGroup group)
		{
			Invalidate(GetGroupRect(group));
		}

		private void InvalidateChevron()
		{
			Invalidate(GetChevronRect());
		}

		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaintBackground (e);

			if (IsThemed())
			{
				// The device context must be released before the Graphics object is used again.
				IntPtr hdc = e.Graphics.GetHdc();
				ThemeUtil.DrawThemeParentBackground(this.Handle, hdc);
				e.Graphics.ReleaseHdc(hdc);
			}
			else
			{
				using (Brush brush = new SolidBrush(BackColor))
				{
					e.Graphics.FillRectangle(brush, ClientRectangle);
				}
			}
		}

		/// <summary>
		/// Buttons are stacked from the top; the first group that does not fit stops the loop and
		/// switches the chevron on. Tops grow with the index, so every later group would not fit
		/// either.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint (e);
      
			_showChevron = false;
			int position = ButtonPadding;
			for (int i = 0; i < Groups.Count; ++i)
			{
				ButtonBarItemGroup group = Groups[i];
				if (IsGroupVisible(i))
				{
					DrawGroup(e.Graphics, group, 
						ButtonPadding, position,
						group == ActiveGroup,
						group == _hoveredGroup,
						group == _pressedGroup,
						group == _dropDownPressedGroup);
					position += ButtonSize.Height + ButtonPadding;
				}
				else
				{
					_showChevron = true;
					break;
				}
			}
			if (_showChevron)
				DrawChevron(e.Graphics);
		}

		/// <summary>
		/// The themed branch draws a split button for multi-item groups and a plain one otherwise,
		/// choosing the state by priority: pressed, then active, then hovered, then normal. The
		/// icon and text come from the group's active item.
		/// </summary>
		private void DrawGroup(Graphics g, ButtonBarItemGroup group, int x, int y, bool active, bool hovered, bool pressed, bool dropDownPressed)
		{
			// Draws a windows toolbar button
			if (IsThemed())
			{
				int part = group.Count > 1 ? 3 : 1;
				int width = group.Count > 1 ? ButtonSize.Width - _dropDownWidth : ButtonSize.Width;
				int state = pressed ? 3 : (active ? 5 : (hovered ? 2 : 1));
				ThemeUtil.DrawBackground(g, "TOOLBAR", part, state, new Rectangle(x, y, width, ButtonSize.Height));

				if (group.Count > 1)
				{
					// Draw the drop down button
					int ddstate = dropDownPressed ? 3 : (active ? 5 : (hovered ? 2 : 1));
					ThemeUtil.DrawBackground(g, "TOOLBAR", 4, ddstate, 
						new Rectangle(x + ButtonSize.Width - _dropDownWidth, y, _dropDownWidth, ButtonSize.Height));
				}
			}
			else
			{
				int width = group.Count > 1 ? ButtonSize.Width - _dropDownWidth : ButtonSize.Width;
				DrawButton(g, x, y, width, ButtonSize.Height, pressed, active, hovered);

				if (group.Count > 1)
				{
					// Draw the drop down button
					DrawButton(g, x + ButtonSize.Width - _dropDownWidth, y, _dropDownWidth, ButtonSize.Height, dropDownPressed, active && !hovered, hovered);
					// Image 0 goes 2 pixels into the drop-down strip, vertically at (66 + 5) / 2 =
					// 35 with default sizes.
					g.DrawImage(_images.Images[0], x + ButtonSize.Width - _dropDownWidth + 2, y + (ButtonSize.Height + 5) / 2);
				}
			}

			// Draw icon
			Icon icon = new Icon(group.ActiveItem.Icon, 32, 32);
			try
			{
				g.DrawIcon(icon, ImagePosition.X + x, ImagePosition.Y + y);
			}
			finally
			{
				icon?.Dispose();
			}

			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			format.FormatFlags = StringFormatFlags.NoClip;

			// Centered text that is not clipped, narrowed by the strip width when the group has a
			// drop-down.
			g.DrawString(group.ActiveItem.Name, Font, Brushes.Black, new RectangleF(TextRectangle.X + x, TextRectangle.Y + y, 
				TextRectangle.Width - (group.Count > 1 ? _dropDownWidth : 0), 
				TextRectangle.Height), format);
		}

		/// <summary>
		/// Draws a bevel by hand. Pressed gives gray top-left and white bottom-right edges, sunken;
		/// active is sunken too, with an inner frame and a 50% white hatch fill; hovered gives
		/// white top-left and gray bottom-right edges, raised; otherwise the area is only filled.
		/// </summary>
		private void DrawButton(Graphics g, int x, int y, int width, int height, bool pressed, bool active, bool hovered)
		{
			Color gray = Color.FromArgb(128, 128, 128);
			Color bg   = Color.FromArgb(212, 208, 200);

			if (pressed)
			{
				using (Brush brush = new SolidBrush(gray))
				{
					using (Pen pen = new Pen(brush))
					{
						g.DrawLines(pen, new Point[] {
							new Point(x, y + height - 1), 
							new Point(x, y), 
							new Point(x + width - 1, y)});
					}
				}
				g.DrawLines(Pens.White, new Point[] {
					new Point(x, y + height - 1), 
					new Point(x + width - 1, y + height - 1), 
					new Point(x + width - 1, y)});
				g.FillRectangle(SystemBrushes.Control, x + 1, y + 1, width - 2, height - 2);
			}
			else
			{
				if (active)
				{
					using (Brush brush = new SolidBrush(gray))
					{
						using (Pen pen = new Pen(brush))
						{
							g.DrawLines(pen, new Point[] {
													   new Point(x, y + height - 1), 
													   new Point(x, y), 
													   new Point(x + width - 1, y)});
						}
					}
					g.DrawLines(Pens.White, new Point[] {
										  new Point(x, y + height - 1), 
										  new Point(x + width - 1, y + height - 1), 
										  new Point(x + width - 1, y)});
					using (Brush brush = new SolidBrush(bg))
					{
						using (Pen pen = new Pen(brush))
						{
							g.DrawRectangle(pen, x + 1, y + 1, width - 3, height - 3);
						}
					}
					using (HatchBrush brush = new HatchBrush(HatchStyle.Percent50, Color.White, bg))
					{
						g.FillRectangle(brush, x + 2, y + 2, width - 4, height - 4);
					}
				}
				else if (hovered)
				{
					g.DrawLines(Pens.White, new Point[] {
						new Point(x, y + height - 1), 
						new Point(x, y), 
						new Point(x + width - 1, y)});
					using (Brush brush = new SolidBrush(gray))
					{
						using (Pen pen = new Pen(brush))
						{
							g.DrawLines(pen, new Point[] {
								new Point(x, y + height - 1), 
								new Point(x + width - 1, y + height - 1), 
								new Point(x + width - 1, y)});
						}
					}
					g.FillRectangle(SystemBrushes.Control, x + 1, y + 1, width - 2, height - 2);
				}
				else
				{
					g.FillRectangle(SystemBrushes.Control, x, y, width, height);
				}
			}
		}

		/// <summary>
		/// The chevron spans the bar's width at its bottom, with state priority pressed, hovered,
		/// normal. Unthemed, image 1 is centered: x = 3 + (86 - 8) / 2 = 42 with defaults.
		/// </summary>
		private void DrawChevron(Graphics g)
		{
			if (IsThemed())
			{
				int state = 0;
				if (_chevronPressed)
					state = 3;
				else if (_chevronHovered)
					state = 2;
				else
					state = 1;
				ThemeUtil.DrawBackground(g, "REBAR", 5, state,
					new Rectangle(ButtonPadding, ClientRectangle.Height - _chevronHeight - ButtonPadding, 
						ButtonSize.Width, _chevronHeight));
			}
			else
			{
				DrawButton(g, ButtonPadding, ClientRectangle.Height - _chevronHeight - ButtonPadding, 
					ButtonSize.Width, _chevronHeight,
					_chevronPressed,
					false,
					_chevronHovered);
				g.DrawImage(_images.Images[1], ButtonPadding + (ButtonSize.Width - 8) / 2, 
					ClientRectangle.Height - _chevronHeight - ButtonPadding + (_chevronHeight - 5) / 2);
			}
		}

		#endregion

		private bool IsThemed()
		{
			return ThemeUtil.IsAppThemed();
		}

		/// <summary>
		/// components owns the image list and the tooltip made in InitializeComponent.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// The image list holds 8x5 images from resources; painting uses index 0 for the drop-down
		/// strip and index 1 for the chevron.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ButtonBar));
			this._images = new System.Windows.Forms.ImageList(this.components);
			this._toolTip = new System.Windows.Forms.ToolTip(this.components);
			// 
			// _images
			// 
			this._images.ImageSize = new System.Drawing.Size(8, 5);
			this._images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_images.ImageStream")));
			this._images.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// _toolTip
			// 
			this._toolTip.ShowAlways = true;
		}

		#endregion

		/// <summary>
		/// Popup strip showing all items of one group side by side; as a message filter it hides
		/// itself when a mouse button is pressed outside its inner control.
		/// </summary>
		private class ButtonBarForm : UserControl, System.Windows.Forms.IMessageFilter
		{
			#region Variables

			private ButtonBar _bar;
			private ButtonBarItemGroup _group;
			
			private UserControl _control;

			private ButtonBarItem _hoveredItem;
			private ButtonBarItem _pressedItem;

			/// <summary>
			/// Kept in a field so the same delegate instance can be both added to and removed from
			/// MenuStart.
			/// </summary>
			private EventHandler _mainForm_MenuStart;
			
			private ToolTip _toolTip;
			private Timer _timer;

			/// <summary>
			/// Target width for the opening slide.
			/// </summary>
			private int _maxWidth;

			#endregion
			#region Constructor

			public ButtonBarForm(ButtonBar bar, ButtonBarItemGroup group) : base()
			{
				_bar = bar;
				_group = group;

				// The container is inset 2 pixels for the border and anchored on all sides so the
				// inset holds when UpdateSize resizes the popup.
				ButtonBarContainer clip = new ButtonBarContainer();
				clip.Dock = DockStyle.None;
				clip.Location = new System.Drawing.Point(2, 2);
				clip.Size = new System.Drawing.Size(Width - 4, Height - 4);
				clip.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

				// The inner control fills the container and gets all item painting and mouse
				// input.
				_control = new MyUserControl();
				_control.Dock = DockStyle.Fill;
				clip.Controls.Add(_control);
				Controls.Add(clip);
				
				_control.Paint += new PaintEventHandler(_control_Paint);
				_control.MouseDown += new System.Windows.Forms.MouseEventHandler(_control_MouseDown);
				_control.MouseLeave += new EventHandler(_control_MouseLeave);
				_control.MouseMove += new System.Windows.Forms.MouseEventHandler(_control_MouseMove);
				_control.MouseUp += new System.Windows.Forms.MouseEventHandler(_control_MouseUp);
				_control.LostFocus += new EventHandler(_control_LostFocus);
				
				_mainForm_MenuStart = new EventHandler(MainForm_MenuStart);

                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.UserPaint, true);
                this.SetStyle(ControlStyles.DoubleBuffer, true);
                this.SetStyle(ControlStyles.ResizeRedraw, true);

                _toolTip = new ToolTip();
                _toolTip.ShowAlways = true;

                UpdateSize();
			}

			#endregion

			protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
			{
				base.OnPaint (e);

				// Draw the border
				ControlPaint.DrawBorder3D(e.Graphics, 0, 0, Width, Height, Border3DStyle.Raised, Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom);
			}

			#region IMessageFilter Members

			/// <summary>
			/// Left or right button presses on any window other than the inner control hide the
			/// popup. Returning false lets the message go on to its target, so a press on the bar's
			/// drop-down strip hides the popup and the release then shows it again.
			/// </summary>
			public bool PreFilterMessage(ref Message m)
			{
				// If we click outside the form, make it invisible
				switch (m.Msg)
				{
					case 0x201: // WM_LBUTTONDOWN
					case 0x204: // WM_RBUTTONDOWN
						if (m.HWnd != _control.Handle)
						{
							Visible = false;
						}
						break;
				}
				return false;
			}

			#endregion
			#region Event handlers

			/// <summary>
			/// The message filter and the MenuStart handler are attached only while the popup is
			/// visible and removed when it hides; each show restarts the slide.
			/// </summary>
			protected override void OnVisibleChanged(EventArgs e)
			{
				base.OnVisibleChanged (e);

				if (Visible)
				{
					Application.AddMessageFilter(this);
					if (FindForm() != null)
						FindForm().MenuStart += _mainForm_MenuStart;
					AnimatedShow();
				}
				else
				{
					Application.RemoveMessageFilter(this);
					if (FindForm() != null)
						FindForm().MenuStart -= _mainForm_MenuStart;
				}
			}

			protected override void OnLoad(EventArgs e)
			{
				base.OnLoad (e);

				// Full width for the group; with defaults and three items, 3 * 89 + 3 + 2 = 272.
				_maxWidth = _group.Count * (_bar.ButtonPadding + _bar.ButtonSize.Width) + _bar.ButtonPadding + 2;
				_timer = new Timer();
				_timer.Interval = 20;
				_timer.Tick += new EventHandler(_timer_Tick);
				AnimatedShow();
			}

			private void AnimatedShow()
			{
				// The popup collapses to zero width and the timer widens it again.
				Width = 0;
				_timer.Start();
			}

			/// <summary>
			/// Each 20 ms tick adds a fifth of the full width, clamped: for 272 that is 54, 108,
			/// 162, 216, 270, 272, and the next tick stops the timer.
			/// </summary>
			private void _timer_Tick(object sender, EventArgs e)
			{
				if (Width < _maxWidth)
				{
					Width = Math.Min(Width + _maxWidth / 5, _maxWidth);
				}
				else
				{
					_timer.Stop();
				}
			}

			private void MainForm_MenuStart(object sender, EventArgs e)
			{
				Visible = false;
			}

			#endregion
			
			/// <summary>
			/// Same width as the slide target; the height is one button row plus padding and
			/// border, 2 * 3 + 66 + 2 = 74 with defaults.
			/// </summary>
			public void UpdateSize()
			{
				ClientSize = new Size(_group.Count * (_bar.ButtonPadding + _bar.ButtonSize.Width) + _bar.ButtonPadding + 2, 
					2 * _bar.ButtonPadding + _bar.ButtonSize.Height + 2);
			}

			#region Painting and mouse events

			/// <summary>
			/// Items are laid out left to right at a stride of padding plus button width. Themed
			/// drawing marks an item active only if it is the active item of the bar's ActiveGroup
			/// and has a separate state when it is also hovered; unthemed drawing uses the group's
			/// own ActiveItem.
			/// </summary>
			private void _control_Paint(object sender, PaintEventArgs e)
			{
				using (Brush brush = new SolidBrush(_control.BackColor))
				{
					e.Graphics.FillRectangle(brush, _control.ClientRectangle);
				}

				int offset = _bar.ButtonPadding;

				foreach (ButtonBarItem item in _group)
				{
					// Draw button
					if (_bar.IsThemed())
					{
						int state = item == _pressedItem 
							? 3
							: (_bar.ActiveGroup != null &&  item == _bar.ActiveGroup.ActiveItem 
								? (item == _hoveredItem ? 6 : 5)
								: (item == _hoveredItem ? 2 : 1));
						ThemeUtil.DrawBackground(e.Graphics, "TOOLBAR", 1, state, 
							new Rectangle(offset, _bar.ButtonPadding, _bar.ButtonSize.Width, _bar.ButtonSize.Height));
					}
					else
						_bar.DrawButton(e.Graphics, offset, _bar.ButtonPadding, 
							_bar.ButtonSize.Width, _bar.ButtonSize.Height, 
							item == _pressedItem, item == _group.ActiveItem, item == _hoveredItem);

					// Draw icon
					Icon icon = new Icon(item.Icon, 32, 32);
					try
					{
						e.Graphics.DrawIcon(icon, _bar.ImagePosition.X + offset, _bar.ImagePosition.Y + _bar.ButtonPadding);
					}
					finally
					{
						icon?.Dispose();
					}

					// Draw text
					StringFormat format = new StringFormat();
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Center;
					format.FormatFlags = StringFormatFlags.NoClip;

					e.Graphics.DrawString(item.Name, Font, Brushes.Black, new RectangleF(_bar.TextRectangle.X + offset, 
						_bar.TextRectangle.Y + _bar.ButtonPadding, 
						_bar.TextRectangle.Width, _bar.TextRectangle.Height), format);

					offset += _bar.ButtonPadding + _bar.ButtonSize.Width;
				}
			}

			/// <summary>
			/// Reverse of the layout: with defaults the stride is 89, so x = 100 gives index 1 with
			/// offset 11, a hit, while x = 90 gives offset 1, the gap.
			/// </summary>
			private ButtonBarItem GetItemAtPoint(int x, int y)
			{
				if (y < _bar.ButtonPadding || y > 2 * _bar.ButtonPadding + _bar.ButtonSize.Height)
					return null;
				int index = x / (_bar.ButtonPadding + _bar.ButtonSize.Width);
				int offset = x % (_bar.ButtonPadding + _bar.ButtonSize.Width);
				return index < _group.Count && offset > _bar.ButtonPadding
					? _group[index] : null;
			}

			private void _control_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				ButtonBarItem item = GetItemAtPoint(e.X, e.Y);
				if (item != null)
				{
					_pressedItem = item;
					// Refresh repaints at once rather than waiting for the next paint message.
					Refresh();
				}
			}

			private void _control_MouseLeave(object sender, EventArgs e)
			{
				_hoveredItem = null;
				_toolTip.SetToolTip(this, "");
				_pressedItem = null;
				Refresh();
			}

			private void _control_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				ButtonBarItem item = GetItemAtPoint(e.X, e.Y);

				if (item != _hoveredItem)
				{
					_hoveredItem = item;
					Refresh();
					_toolTip.SetToolTip(_control, _hoveredItem != null ? item.ToolTip : "");
				}
			}

			/// <summary>
			/// The popup hides first; then the item is made active in its group before the group
			/// becomes ActiveGroup, so the event carries that item.
			/// </summary>
			private void _control_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				if (_pressedItem != null)
				{
					ButtonBarItem temp = _pressedItem;
					_pressedItem = null;
					Visible = false;
					// Selects the pressed item
					_group.ActiveItem = temp;
					_bar.ActiveGroup = _group;
				}
			}

			private void _control_LostFocus(object sender, EventArgs e)
			{
				Visible = false;
			}

			#endregion

			#region Nested classes

			/// <summary>
			/// Double-buffered, fully custom-painted surface for the items, with the same styles as
			/// the bar.
			/// </summary>
			private class MyUserControl : UserControl
			{
				public MyUserControl()
				{
                    this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                    this.SetStyle(ControlStyles.UserPaint, true);
                    this.SetStyle(ControlStyles.DoubleBuffer, true);
                    this.SetStyle(ControlStyles.ResizeRedraw, true);
				}
			}

			#endregion
		}
	}
}
