/*
 * Handles the list's header strip (clicks, double-clicks and the right-click menu), a floating
 * header drawn while a column is dragged, and the body's row geometry, painting and inline cell
 * editing. Header hit-tests walk the visible columns and sum their widths after undoing the
 * horizontal scroll Offset. A click sorts by a column or reverses the order, a double-click on a
 * border sizes that column to fit, and the menu is rebuilt from the column list, with category
 * submenus when every column has a category. The body keeps four parallel lists (editors, editor
 * controls, columns, listeners) that share one index from StartEditing until FinishEditing or
 * CancelEditing clears them. Row and group rectangles are found in scrolled content coordinates by
 * summing heights, then shifted by AutoScrollPosition to place editors or invalidate.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using log4net;
using Garletor.MultiTerm.Desktop.Platform;

namespace Garletor.MultiTerm.Desktop.Common
{
	/// <summary>
	/// A flat data list control with support for sorting, grouping, and
	/// inline editors.
	/// </summary>
	public partial class DataList : UserControl
	{
		#region Nested classes
		
		/// <summary>
		/// Internal class used by the <see cref="DataList"/> control.
		/// </summary>
		/// <remarks>
		/// Renders the headers.
		/// </remarks>
		public partial class HeaderControl : UserControl
		{
			/// <summary>
			/// Orders columns by Category and then by Name, so columns of one category end up next
			/// to each other, which the grouping loop in GroupByCategory relies on; GroupByCategory
			/// sorts only after it has checked that no category is null.
			/// </summary>
			class ColumnCategoryComparer : IComparer
			{
				public int Compare(object x, object y)
				{
					var left = (DataListColumn)x;
					var right = (DataListColumn)y;
					int categoryComparison = left.Category.CompareTo(right.Category);
					if (categoryComparison != 0)
						return categoryComparison;
					return left.Name.CompareTo(right.Name);
				}
			}

			protected override void OnClick(EventArgs e)
			{
				base.OnClick(e);
				// A left click sorts only when no resize or move gesture is under way and the list
				// allows sorting; the button comes from _mouseDownButtons because Click carries no
				// button information.
				if (_mouseDownButtons == MouseButtons.Left && !_isResizingColumn &&
					!_isMovingColumn && List.CanSort)
				{
					Point p = PointToClient(MousePosition);
					// A click inside the 3-pixel grip band around a column's right edge is a
					// resize target, not a sort click.
					if (GetColumnToResize(p.X, p.Y) == -1)
					{
						int index = GetColumnAtPoint(p.X, p.Y);
						if (index >= 0 && index < List.Columns.Count)
						{
							DataListColumn col = List.Columns[index];
							// Columns without a comparer cannot be sorted. Clicking the current
							// sort column reverses the order, and clicking any other column makes
							// it the sort column.
							if (col.Comparer != null)
							{
								if (col != List.SortColumn)
								{
									List.SortColumn = col;
								}
								else
								{
									List.ReverseSortOrder();
								}
							}
						}
					}
				}
			}

			protected override void OnDoubleClick(EventArgs e)
			{
				base.OnDoubleClick (e);
				if (_mouseDownButtons == MouseButtons.Left && !_isResizingColumn && !_isMovingColumn)
				{
					Point p = PointToClient(MousePosition);
					// GetColumnToResize returns the column whose right edge is under the pointer,
					// so a double-click on a border fits the column to the left of that border.
					int index = GetColumnToResize(p.X, p.Y);
					if (index >= 0 && index < List.Columns.Count)
					{
						DataListColumn col = List.Columns[index];
						col.SizeToFit();
					}
				}
			}

			/// <summary>
			/// Returns the index in List.Columns (hidden columns still count) of the visible column
			/// whose right edge is strictly within 3 pixels of x, or -1 below the header or away
			/// from every edge. Offset holds the body's AutoScrollPosition.X, which is zero or
			/// negative, so subtracting it adds back the scrolled pixels. Example: widths 100 and
			/// 80, Offset -50, x 52 gives ax 102; after the first column w is 100 and 97 &lt; 102
			/// &lt; 103, so 0 is returned.
			/// </summary>
			private int GetColumnToResize(int x, int y)
			{
				int ax = x - Offset;
				int ay = y;
				if (ay < List.HeaderHeight)
				{
					int w = 0;
					int colNo = 0;
					foreach (DataListColumn col in List.Columns)
					{
						if (col.Visible)
						{
							w += col.Width;
							if (w - 3 < ax && ax < w + 3)
							{
								return colNo;
							}
						}
						colNo++;
					}
					return -1;
				}
				else
				{
					return -1;
				}
			}

			/// <summary>
			/// Matches the inside of a column, leaving out 3 pixels at each edge, so the move
			/// region never overlaps the resize band. Example: widths 100 and 80 with ax 150: at
			/// the second column w is 180 and 103 &lt; 150 &lt; 177, so 1 is returned.
			/// </summary>
			private int GetColumnToMove(int x, int y)
			{
				int ax = x - Offset;
				int ay = y;
				if (ay < List.HeaderHeight)
				{
					int w = 0;
					int colNo = 0;
					foreach (DataListColumn col in List.Columns)
					{
						if (col.Visible)
						{
							w += col.Width;
							if (w - col.Width + 3 < ax && ax < w - 3)
							{
								return colNo;
							}
						}
						colNo++;
					}
					return -1;
				}
				else
				{
					return -1;
				}
			}

			private int GetColumnAtPoint(int x, int y)
			{
				return GetColumnAtPoint(x, y, true);
			}

			/// <summary>
			/// Returns the visible column whose span strictly contains ax; a pixel exactly on a
			/// boundary matches no column. With headerOnly false the y test is skipped, so points
			/// in the body can be mapped to columns as well. The returned index counts hidden
			/// columns, so callers can index List.Columns directly.
			/// </summary>
			private int GetColumnAtPoint(int x, int y, bool headerOnly)
			{
				int ax = x - Offset;
				int ay = y;
				if (ay < List.HeaderHeight || !headerOnly)
				{
					int width = 0;
					int colNo = 0;
					foreach (DataListColumn col in List.Columns)
					{
						if (col.Visible)
						{
							width += col.Width;
							if (width - col.Width < ax && ax < width)
							{
								return colNo;
							}
						}
						colNo++;
					}
					return -1;
				}
				else
				{
					return -1;
				}
			}

			private void UpdateHeaderContextMenu(ContextMenuStrip menu)
			{
				//  Although this is an inefficient way of updating the context menu, because there
				//  must be a user-initiated context menu popup in order for the following caching to work
				//  properly, this is the only way to ensure that columns added AFTER the menu is initially
				//  displayed will appear in the menu when the menu is displayed the next time.
				_shouldRefreshMenu = false;
				ContextMenuStrip.Items.Clear();

				// Sort By is added at position 0 when sorting is allowed. Group By and the filter
				// toggle are inserted after the column scan, because only then is it known whether
				// any column is groupable.
				ToolStripMenuItem sortByMenuItem = new ToolStripMenuItem(List.GetResourceString("DataList.HeaderMenu.SortBy"));
				ToolStripMenuItem groupByMenuItem = new ToolStripMenuItem(List.GetResourceString("DataList.HeaderMenu.GroupBy"));
				ToolStripMenuItem filterByMenuItem = new ToolStripMenuItem(List.GetResourceString("DataList.HeaderMenu.Filter"));
				ToolStripMenuItem showFilterControlsMenu = new ToolStripMenuItem(List.GetResourceString("DataList.HeaderMenu.ShowFilterControls"));
				showFilterControlsMenu.CheckOnClick = true;
				showFilterControlsMenu.Click += new EventHandler(showFilterControlsMenuItem_Click);
				// The toggle opens showing the list's current ShowFilterControl state.
				showFilterControlsMenu.Checked = List.ShowFilterControl;

				if (List.CanSort)
				{
					menu.Items.Add(sortByMenuItem);
				}

				if (List.CanGroup)
				{
					// This item's Tag is null, which MenuItem_GroupBy reads as a request to clear
					// grouping; it is shown checked when no group column is set.
					ToolStripMenuItem noGroupingMenuItem = new ToolStripMenuItem(List.GetResourceString("DataList.HeaderMenu.NoGrouping"));
					noGroupingMenuItem.CheckOnClick = true;
					noGroupingMenuItem.Click += new EventHandler(MenuItem_GroupBy);
					noGroupingMenuItem.Tag = null;
					if (List.GroupColumn == null)
					{
						noGroupingMenuItem.Checked = true;
					}
					groupByMenuItem.DropDownItems.Add(noGroupingMenuItem);
					groupByMenuItem.DropDownItems.Add(new ToolStripSeparator());
				}

				if (List.CanFilter)
				{
					ToolStripMenuItem noFilterMenuItem = new ToolStripMenuItem(List.GetResourceString("DataList.HeaderMenu.NoFilter"));
					noFilterMenuItem.CheckOnClick = true;
					noFilterMenuItem.Click += new EventHandler(filterCommand_Click);
					noFilterMenuItem.Tag = null;
					filterByMenuItem.DropDownItems.Add(noFilterMenuItem);
					filterByMenuItem.DropDownItems.Add(new ToolStripSeparator());
				}

				ToolStripMenuItem customizeMenuItem = new ToolStripMenuItem(List.GetResourceString("DataList.HeaderMenu.Customize"));
				customizeMenuItem.Click += new EventHandler(MenuItem_Customize);
				menu.Items.Add(customizeMenuItem);
				menu.Items.Add(new ToolStripSeparator());

				if (List.CanManageViews)
				{
					ToolStripMenuItem manageViewsMenuItem = new ToolStripMenuItem(List.GetResourceString("DataList.HeaderMenu.ManageViews"));
					manageViewsMenuItem.Click += new EventHandler(MenuItem_ManageViews);
					menu.Items.Add(manageViewsMenuItem);
					menu.Items.Add(new ToolStripSeparator());
				}

				// A null result means some column has no category, and the columns are then listed
				// flat at the top level. Otherwise each category gets three submenus: show/hide at
				// the top level, one under Sort By, and one under Group By, which is added only if
				// the category holds a groupable column.
				ArrayList categorizedColumns = GroupByCategory();
				bool hasGroupableColumns = false;
				if (categorizedColumns != null)
				{
					foreach (ArrayList columnCategory in categorizedColumns)
					{
						// The category name is taken from the first column in each group;
						// GroupByCategory never produces an empty group.
						ToolStripMenuItem selectCategoryMenuItem = CreateCategoryMenu(((DataListColumn)columnCategory[0]).Category);
						ToolStripMenuItem sortByCategoryMenuItem = CreateCategoryMenu(((DataListColumn)columnCategory[0]).Category);
						ToolStripMenuItem groupByCategoryMenuItem = CreateCategoryMenu(((DataListColumn)columnCategory[0]).Category);
						bool hasGroupableColumnsInCategory = false;
						CreateColumnListMenuItems(columnCategory, selectCategoryMenuItem.DropDownItems, sortByCategoryMenuItem.DropDownItems, groupByCategoryMenuItem.DropDownItems, ref hasGroupableColumnsInCategory);
						menu.Items.Add(selectCategoryMenuItem);
						sortByMenuItem.DropDownItems.Add(sortByCategoryMenuItem);
						if (hasGroupableColumnsInCategory)
						{
							hasGroupableColumns = true;
							groupByMenuItem.DropDownItems.Add(groupByCategoryMenuItem);
						}
					}
				}
				else
				{
					CreateColumnListMenuItems(List.Columns, menu.Items, sortByMenuItem.DropDownItems, groupByMenuItem.DropDownItems, ref hasGroupableColumns);
				}

				// The insert index is 1 when Sort By sits at position 0, and 0 otherwise. Example:
				// with sorting, grouping with groupable columns, and filtering, the order is Sort
				// By, Group By, Show Filter Controls.
				int addPosition = List.CanSort ? 1 : 0;
				if (List.CanGroup && hasGroupableColumns)
				{
					menu.Items.Insert(addPosition++, groupByMenuItem);
				}
				if (List.CanFilter)
				{
					menu.Items.Insert(addPosition, showFilterControlsMenu);
				}
			}

			/// <summary>
			/// For each column this adds a show/hide item, a sort item when sorting is allowed, and
			/// a group item when grouping is allowed and the column is groupable.
			/// hasGroupableColumns is passed by ref and is only ever set to true here, so the
			/// caller learns whether any group item was created.
			/// </summary>
			private void CreateColumnListMenuItems(ICollection columns, ToolStripItemCollection selectParentMenu, ToolStripItemCollection sortByParentMenu, ToolStripItemCollection groupByParentMenu, ref bool hasGroupableColumns)
			{
				foreach (DataListColumn col in columns)
				{
					CreateSelectMenuItem(selectParentMenu, col);
					if (List.CanSort)
					{
						CreateSortByMenuItem(sortByParentMenu, col);
					}
					if (List.CanGroup && col.Groupable)
					{
						hasGroupableColumns = true;
						CreateGroupByMenuItem(groupByParentMenu, col);
					}
				}
			}

			private ToolStripMenuItem CreateCategoryMenu(string category)
			{
				return new ToolStripMenuItem(category);
			}

			private void CreateSortByMenuItem(ToolStripItemCollection parentMenu, DataListColumn column)
			{
				// Tag carries the column for the click handler, and the item starting checked
				// marks the current sort column.
				ToolStripMenuItem menu = new ToolStripMenuItem(column.Name);
				menu.Click += new EventHandler(MenuItem_SortBy);
				menu.Tag = column;
				menu.CheckOnClick = true;
				if (column == List.SortColumn)
				{
					menu.Checked = true;
				}
				parentMenu.Add(menu);
			}

			private void CreateGroupByMenuItem(ToolStripItemCollection parentMenu, DataListColumn column)
			{
				ToolStripMenuItem menu = new ToolStripMenuItem(column.Name);
				menu.Click += new EventHandler(MenuItem_GroupBy);
				menu.Tag = column;
				menu.CheckOnClick = true;
				if (column == List.GroupColumn)
				{
					menu.Checked = true;
				}
				parentMenu.Add(menu);
			}

			private void CreateSelectMenuItem(ToolStripItemCollection parentMenu, DataListColumn column)
			{
				ToolStripMenuItem selectMenu = new ToolStripMenuItem(column.Name);
				selectMenu.Click += new EventHandler(MenuItem_ShowHide);
				selectMenu.Tag = column;
				selectMenu.CheckOnClick = true;
				// The check shows current visibility. CheckOnClick flips the mark and
				// MenuItem_ShowHide flips the column itself, so the two stay in step.
				selectMenu.Checked = column.Visible;
				parentMenu.Add(selectMenu);
			}

			/// <summary>
			/// Returns one list of columns per category, in sorted order, or null as soon as any
			/// column has a null category. With no columns it returns an empty list, so the caller
			/// adds no category menus.
			/// </summary>
			private ArrayList GroupByCategory()
			{
				ArrayList colsSortedByCategory = new ArrayList();
				foreach (DataListColumn col in List.Columns)
				{
					if (col.Category == null)
					{
						return null;
					}
					colsSortedByCategory.Add(col);
				}
				colsSortedByCategory.Sort(new ColumnCategoryComparer());

				ArrayList categories = new ArrayList();
				string currentCategory = null;
				string nextCategory = null;
				ArrayList categoryColumns = null;
				// This loop has no increment step: the inner loop moves i forward until the
				// category changes, leaving i at the first column of the next category. Example:
				// categories B, A, A sort to A, A, B and produce [[A, A], [B]].
				for (int i = 0; i < colsSortedByCategory.Count; )
				{
					if (currentCategory == null)
					{
						currentCategory = ((DataListColumn)colsSortedByCategory[i]).Category;
					}

					categoryColumns = new ArrayList();
					categories.Add(categoryColumns);
					categoryColumns.Add(colsSortedByCategory[i]);
					for (i = (i + 1); i < colsSortedByCategory.Count; i++)
					{
						nextCategory = ((DataListColumn)colsSortedByCategory[i]).Category;
						if (currentCategory != nextCategory)
						{
							break;
						}
						else
						{
							categoryColumns.Add(colsSortedByCategory[i]);
						}
					}
					// nextCategory holds the category that broke the inner loop, which becomes the
					// category of the next group.
					currentCategory = nextCategory;
				}
				return categories;
			}

			private void MenuItem_ShowHide(object sender, EventArgs e)
			{
				ToolStripMenuItem menu = (ToolStripMenuItem)sender;
				DataListColumn col = (DataListColumn)menu.Tag;
				// Visibility is flipped and the list's state is saved right away, so the change
				// persists without any further step.
				col.Visible = !col.Visible;
				List.SaveState();
			}

			private void MenuItem_SortBy(object sender, EventArgs e)
			{
				ToolStripMenuItem menu = (ToolStripMenuItem)sender;
				DataListColumn col = (DataListColumn)menu.Tag;
				// Same rule as a header click: a new column becomes the sort column and the
				// current one reverses the order. Unlike the header click, this path does not
				// check the column's comparer.
				if (List.SortColumn != col)
				{
					List.SortColumn = col;
				}
				else
				{
					List.ReverseSortOrder();
				}
			}

			private void MenuItem_GroupBy(object sender, EventArgs e)
			{
				ToolStripMenuItem menu = (ToolStripMenuItem)sender;
				if (menu.Tag != null)
				{
					DataListColumn col = (DataListColumn)menu.Tag;
					List.GroupColumn = col;
				}
				else
				{
					List.GroupColumn = null;
				}
			}

			private void MenuItem_Customize(object sender, EventArgs e)
			{
				// The customize dialog opens modally in Edit mode against this list and is
				// disposed when it closes.
				using (DataListCustomizeDialog dialog = new DataListCustomizeDialog())
				{
					dialog.DataList = List;
					dialog.Mode = DataListCustomizeDialogMode.Edit;
					dialog.ShowDialog(List);
				}
			}

			private void MenuItem_ManageViews(object sender, EventArgs e)
			{
				using (DataListViewsDialog dialog = new DataListViewsDialog())
				{
					dialog.DataList = List;
					dialog.ShowDialog(List);
				}
				// This runs after the modal views dialog returns, so the views combo box reflects
				// whatever the dialog left behind.
				List.UpdateUIStateCollectionComboBox();
			}

			private void showFilterControlsMenuItem_Click(object sender, EventArgs e)
			{
				ToolStripMenuItem menu = (ToolStripMenuItem)sender;
				// CheckOnClick has already flipped Checked by the time Click fires, so Checked is
				// the new state.
				List.ShowFilterControl = menu.Checked;
			}

			private void filterCommand_Click(object sender, EventArgs e)
			{
			}
		}

		/// <summary>
		/// Internal class used by the <see cref="DataList"/> control.
		/// </summary>
		/// <remarks>
		/// Renders the column while being moved.
		/// </remarks>
		internal class MovedColumnHeaderControl : UserControl
		{
			DataListColumn _col;

			public MovedColumnHeaderControl(DataListColumn col)
			{
				_col = col;
				// Double buffering with all painting done in WM_PAINT keeps the floating header
				// from flickering while it is dragged.
				SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
				// The size is fixed at construction from the column width and header height; a
				// later change to the column's width does not resize this control.
				Size = new Size(col.Width, col.List.HeaderHeight);
			}

			protected override void OnPaintBackground(PaintEventArgs pevent)
			{
				base.OnPaintBackground (pevent);
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				// The header is drawn with the column's own renderer, with no context flags,
				// across the whole client area.
				_col.HeaderRenderer.DrawHeader(_col.List, _col, e.Graphics, new Rectangle(0, 0, ClientSize.Width, ClientSize.Height), _col.Name, HeaderContextFlags.None, 0);
				base.OnPaint (e);
			}
		}

		/// <summary>
		/// Internal class used by the <see cref="DataList"/> control, inherits
		/// directly from UserControl.
		/// </summary>
		/// <remarks>
		/// Renders the rows, with a focus rectangle and the inline editors.
		/// </remarks>
		public partial class BodyControl : UserControl
		{
			// The data list
			DataList _list;

			// The row with keyboard focus
			DataListRow _focusedRow;

			// The row being edited
			DataListRow _editingRow;

			// The timer to reset the prefix for jump to row
			Timer _jumpToRowTimer;

			// The prefix
			StringBuilder _jumpToRowPrefix;

			// Is the mouse down?
			bool _mouseDown;
			Point _mouseDownPoint;
			bool _isDragging;

			// Edit action
			EditAction _editAction = Common.EditAction.DoubleClick;

			// Editors
			ArrayList _editors = new ArrayList();
			/// <summary>
			/// These lists are parallel: one index refers to one editor, its control, its column
			/// and its SaveData handler. StartEditing fills all four together, and FinishEditing
			/// and CancelEditing clear all four together.
			/// </summary>
			ArrayList _editorControls = new ArrayList();
			ArrayList _editingColumns = new ArrayList();
			ArrayList _editorListeners = new ArrayList();

			private Container components;
			private ILog _log;

			// Moving a column variables
			Rectangle _movedColumnHeaderRectangle = Rectangle.Empty;
			Rectangle _movedColumnHeaderRectangleInBody = Rectangle.Empty;
			Rectangle _columnResizingLineRectangle = Rectangle.Empty;
			Rectangle _insertMarkerRectangle = Rectangle.Empty;
			int _lastInsertPos = -2;

			private bool _showSortColumn = true;
			private DataListRow _singleSelectionRow;

			public BodyControl()
			{
				InitializeComponent();
				SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			}

			protected override void OnContextMenuChanged(EventArgs e)
			{
				if (ContextMenu != null)
				{
					// A Popup handler is attached each time a ContextMenu is assigned.
					ContextMenu.Popup += new EventHandler(ContextMenu_Popup);
				}

				base.OnContextMenuChanged (e);
			}

			private void ContextMenu_Popup(object sender, EventArgs e)
			{
				// When the list is set to hold popups and a handler is subscribed to the
				// permanent-selection event, the menu waits under a wait cursor. It pumps messages
				// with Application.DoEvents until the list clears its pending-selection flag, so
				// the menu opens against the settled selection.
				if (List.HoldPopupUntilPermanentSelectionChange)
				{
					DataListEventHandler handler 
						= (DataListEventHandler)(List.Events[DataList.PermanentSelectedRowsChangedEvent]);
					if (handler != null)
					{
						Cursor = Cursors.WaitCursor;
						
						while (List._selectedRowsChangedNotPermanent)
						{
							Application.DoEvents();
						}
						
						Cursor = Cursors.Default;
					}
				}
			}

			public bool ShowSortColumn
			{
				get
				{
					return _showSortColumn;
				}
				set
				{
					_showSortColumn = value;
					Invalidate();
				}
			}

			public void SendKeyDown(KeyEventArgs e)
			{
				// Lets the owning list route key presses into this control's OnKeyDown handling.
				OnKeyDown(e);
			}

			internal void UpdateAutoScrollMinSize()
			{
				// Skipped while the list is inside an update batch. The scrollable area is the
				// summed visible column widths by the total row and group height.
				if (!List.IsUpdating)
				{
					AutoScrollMinSize = GetRequiredSize();
				}
			}

			internal EditAction EditAction
			{
				get
				{
					return _editAction;
				}
				set
				{
					_editAction = value;
				}
			}

			/// <summary>
			/// Any edit already open is finished first; if an editor refuses, the new edit is
			/// dropped and false is returned. Each visible editable column then asks its editor for
			/// a control holding the cell value, and columns whose editor returns null get no
			/// entry. The method returns true only if at least one editor control was placed.
			/// </summary>
			internal bool StartEditing(int viewIndex)
			{
				if (IsEditing)
				{
					bool finishedEditing = FinishEditing();
					if (!finishedEditing)
					{
						return false;
					}
				}

				// Generate the editor controls
				_editingRow = List.GetRowAtViewIndex(viewIndex);
				DataListRow oldFocusedRow = FocusedRow;
				// Focus moves to the edited row before any editor is placed, so any scrolling done
				// by the FocusedRow setter through EnsureVisible happens before AutoScrollPosition
				// is read for the editor bounds.
				FocusedRow = _editingRow;
				Rectangle rowBounds = GetRowBounds(viewIndex);
				// right collects the widths of the visible columns already passed, which gives
				// each editor its x offset within the row.
				int right = 0;
				bool anyToEdit = false;
				DataListColumn lastVisibleColumn = GetLastVisibleColumn();
				Control firstEditor = null;
				foreach (DataListColumn col in List.Columns)
				{
					if (col.Visible)
					{
						if (col.Editable)
						{
							IDataListCellEditor editor = col.CellEditor;
							Control c = editor.GetCellEditorControl(List, _editingRow, col, _editingRow.DataObject[col.DataMember]);
							if (c != null)
							{
								if (firstEditor == null)
								{
									firstEditor = c;
								}

								int height;
								// With grid lines the editor starts 1 pixel right of the line and
								// is 1 pixel shorter, so the lines stay visible; the last visible
								// column also gives up a pixel on the right. AutoScrollPosition is
								// added because row bounds are in content coordinates while child
								// controls use client coordinates. Example: a middle column 100
								// wide with a left margin of 2 gets an editor 97 wide; as the last
								// column it would be 96 wide.
								if (List.GridLines)
								{
									bool isLastCell = (col == lastVisibleColumn);
									height = List.RowHeight - 1;
									c.Bounds = new Rectangle(
										AutoScrollPosition.X + rowBounds.X + right + 1 + c.Margin.Left,
										AutoScrollPosition.Y + rowBounds.Y,
										col.Width - (isLastCell ? 2 : 1) - c.Margin.Left,
										height);
								}
								else
								{
									height = List.RowHeight;
									c.Bounds = new Rectangle(
										AutoScrollPosition.X + rowBounds.X + right + c.Margin.Left,
										AutoScrollPosition.Y + rowBounds.Y,
										col.Width - c.Margin.Left,
										height);
								}

								// An editor shorter than the row is centred vertically. Example:
								// with grid lines and RowHeight 20 the height is 19, so a 15-pixel
								// editor moves down (19 - 15) / 2 = 2 pixels.
								if (c.Height < height)
								{
									c.Top = c.Top + (height - c.Height) / 2;
								}

								Controls.Add(c);

								// Each editor's SaveData event goes to SaveEditingChanges. The
								// delegate is stored so the same instance can be unsubscribed
								// later.
								DataListSaveDataEventHandler listener = new DataListSaveDataEventHandler(CellEditor_SaveData);
								editor.SaveData += listener;

								_editors.Add(editor);
								_editingColumns.Add(col);
								_editorControls.Add(c);
								_editorListeners.Add(listener);

								anyToEdit = true;
							}
						}
						right += col.Width;
					}
				}

				// Shortcut an update
				if (anyToEdit)
				{
					InvalidateRow(_editingRow);
				}
				else
				{
					// Clear it all out
					_editingRow = null;
					FocusedRow = oldFocusedRow;
				}

				if (firstEditor != null)
				{
					firstEditor.Focus();
				}

				return anyToEdit;
			}

			void CellEditor_SaveData(IDataListCellEditor editor)
			{
				SaveEditingChanges(editor);
			}

			/// <summary>
			/// Moves each editor to its column, matching visible editable columns against the
			/// columns that received an editor when editing began.
			/// </summary>
			internal void RepositionEditors()
			{
				if (IsEditing)
				{
					DataListColumn lastVisibleColumn = GetLastVisibleColumn();
					int viewIndex = _editingRow.ViewIndex;
					Rectangle rowBounds = GetRowBounds(viewIndex);
					int right = 0;
					foreach (DataListColumn col in List.Columns)
					{
						// The lookup runs for every column, hidden ones included. Only visible
						// editable columns that received an editor are moved, but every visible
						// column advances right.
						int editorNo = _editingColumns.IndexOf(col);
						if (col.Visible)
						{
							if (col.Editable && editorNo != -1)
							{
								Control c = (Control)_editorControls[editorNo];
								int height;
								if (List.GridLines)
								{
									bool isLastcell = (col == lastVisibleColumn);
									height = List.RowHeight - 1;
									c.Bounds = new Rectangle(
										AutoScrollPosition.X + rowBounds.X + right + 1,
										AutoScrollPosition.Y + rowBounds.Y,
										col.Width - (isLastcell ? 2 : 1),
										height);
								}
								else
								{
									height = List.RowHeight;
									c.Bounds = new Rectangle(
										AutoScrollPosition.X + rowBounds.X + right,
										AutoScrollPosition.Y + rowBounds.Y,
										col.Width,
										height);
								}

								if (c.Height < height)
								{
									c.Top = c.Top + (height - c.Height) / 2;
								}
							}
							right += col.Width;
						}
					}

					InvalidateRow(_editingRow);
				}
			}

			internal void UpdateEditors()
			{
				if (IsEditing)
				{
					int right = 0;
					foreach (DataListColumn col in List.Columns)
					{
						if (col.Visible)
						{
							if (col.Editable)
							{
								// Columns that got no editor when editing began are skipped.
								int index = _editingColumns.IndexOf(col);
								if (index != -1)
								{
									IDataListCellEditor editor = (IDataListCellEditor)_editors[index];
									editor.SetValue(_editingRow.DataObject[col.DataMember]);
								}
							}
							right += col.Width;
						}
					}
				}
			}

			/// <summary>
			/// Writes one editor's value into the row's data object while editing goes on. It
			/// returns false when nothing is being edited or when the editor refuses to finish.
			/// </summary>
			internal bool SaveEditingChanges(IDataListCellEditor editor)
			{
				if (IsEditing)
				{
					if (!editor.FinishEditing())
					{
						return false;
					}

					// The editor's position in _editors selects its column in the parallel
					// _editingColumns list.
					int index = _editors.IndexOf(editor);
					object newValue = editor.GetValue();
					object oldValue = _editingRow.DataObject[((DataListColumn)_editingColumns[index]).DataMember];
					// The two-sided Equals test treats null as equal only to null, so a change
					// from null to a value or from a value to null is written, and an equal value
					// is not written.
					if ((oldValue != null && !oldValue.Equals(newValue)) ||
						(newValue != null && !newValue.Equals(oldValue)))
					{
						_editingRow.DataObject[((DataListColumn)_editingColumns[index]).DataMember] = newValue;
					}
					return true;
				}
				return false;
			}

			/// <summary>
			/// No value is written unless every editor first agrees to finish; the first refusal
			/// returns false and leaves editing open. When nothing is being edited the method
			/// returns true.
			/// </summary>
			internal bool FinishEditing()
			{
				if (IsEditing)
				{
					// Finish all edit operations
					foreach (IDataListCellEditor editor in _editors)
					{
						if (!editor.FinishEditing())
						{
							return false;
						}
					}

					// Collect any last changes
					DataListRow row = _editingRow;
					// IsEditing becomes false from here on, before the values are written back to
					// the data object.
					_editingRow = null;
					int index = 0;
					foreach (IDataListCellEditor editor in _editors)
					{
						object newValue = editor.GetValue();
						object oldValue = row.DataObject[((DataListColumn)_editingColumns[index]).DataMember];
						if ((oldValue != null && !oldValue.Equals(newValue)) ||
							(newValue != null && !newValue.Equals(oldValue)))
						{
							row.DataObject[((DataListColumn)_editingColumns[index]).DataMember] = newValue;
						}
						// The handler is removed with the delegate stored at the same index,
						// because a newly created delegate would not match the subscribed one.
						editor.SaveData -= (DataListSaveDataEventHandler)_editorListeners[index];
						index++;
					}

					// Destroy all editor controls
					for (int i = 0; i < _editorControls.Count; i++)
					{
						this.Controls.Remove((Control)_editorControls[i]);
					}

					_editors.Clear();
					_editorControls.Clear();
					_editingColumns.Clear();
					_editorListeners.Clear();

					// The row is reloaded once, after every editor's value has been written.
					List.ReloadRow(row);

					return true;
				}
				return true;
			}

			/// <summary>
			/// Editor values are discarded and never reach the data object; the row is only
			/// repainted, not reloaded.
			/// </summary>
			internal void CancelEditing()
			{
				if (IsEditing)
				{
					// Cancel all edit operations
					int index = 0;
					foreach (IDataListCellEditor editor in _editors)
					{
						editor.CancelEditing();
						editor.SaveData -= (DataListSaveDataEventHandler)_editorListeners[index];
						index++;
					}

					// Destroy all editor controls
					foreach (Control control in _editorControls)
					{
						this.Controls.Remove(control);
					}

					_editors.Clear();
					_editorControls.Clear();
					_editingColumns.Clear();
					_editorListeners.Clear();

					DataListRow row = _editingRow;
					_editingRow = null;
					InvalidateRow(row);
				}
			}

			public bool IsEditing
			{
				get
				{
					return _editingRow != null;
				}
			}

			private void InitializeComponent()
			{
				components = new System.ComponentModel.Container();
			}

			/// Clean up any resources being used.
			protected override void Dispose( bool disposing )
			{
				if( disposing && (components != null) )
				{
					components.Dispose();
				}
				base.Dispose( disposing );
			}

			/// <summary>
			/// Calculates the visible rectangle. In windows forms the AutoScrollPosition
			/// is negative? than where you'd sorta expect.
			/// </summary>
			public Rectangle VisibleRectangle
			{
				get
				{
					// Example: scrolled down 200 pixels, AutoScrollPosition.Y is -200, so the
					// rectangle starts at content Y 200.
					return new Rectangle(-AutoScrollPosition.X, -AutoScrollPosition.Y, Width, Height);
				}
			}

			internal DataListRow FocusedRow
			{
				get
				{
					return _focusedRow;
				}
				set
				{
					// A null value is always accepted, but a row is accepted only when selection
					// is allowed. The old row is repainted either way, and a newly focused row is
					// scrolled into view and repainted.
					if (_focusedRow != value)
					{
						DataListRow oldRow = _focusedRow;
						if ((value == null) || (List.SelectionMode != SelectionMode.None))
						{
							_focusedRow = value;
							if (_focusedRow != null)
							{
								EnsureVisible(_focusedRow.ViewIndex);
								InvalidateRow(_focusedRow);
							}
						}
						if (oldRow != null)
						{
							InvalidateRow(oldRow);
						}
					}
				}
			}

			internal DataList List
			{
				get
				{
					return _list;
				}
				set
				{
					_list = value;
				}
			}

			/// <summary>
			/// Takes a view index. A row above the view is scrolled to the top; a row below it is
			/// scrolled up so its bottom plus the 17 pixels named scrollbarWidth fits. The getter
			/// returns negative offsets while the setter takes positive ones, hence
			/// -AutoScrollPosition.X keeps the horizontal position. Example: Height 300, RowHeight
			/// 20, row Y 400, no scroll: 437 &gt; 300, so the vertical scroll becomes 137.
			/// </summary>
			public void EnsureVisible(int row)
			{
				Rectangle r = GetRowBounds(row);
				int scrollbarWidth = 17;
				if (r.Y + AutoScrollPosition.Y < 0)
				{
					AutoScrollPosition = new Point(-AutoScrollPosition.X, r.Y);
				}
				else if (r.Y + AutoScrollPosition.Y + List.RowHeight + scrollbarWidth > Height)
				{
					AutoScrollPosition = new Point(-AutoScrollPosition.X, r.Y - Height + List.RowHeight + scrollbarWidth);
				}
			}
			
			public int GetRequiredWidth()
			{
				int totalWidth = 0;
				IEnumerator enumerator = List.Columns.GetEnumerator();
				while (enumerator.MoveNext())
				{
					DataListColumn col = (DataListColumn)enumerator.Current;
					if (col != null)
					{
						if (col.Visible)
						{
							totalWidth += col.Width;
						}
					}
				}
				return totalWidth;
			}

			public Size GetRequiredSize()
			{
				int totalWidth = GetRequiredWidth();

				// Grouped lists add one GroupHeight per group to the height of the visible rows
				// across the whole row list.
				if (List.GroupColumn == null)
				{
					int totalHeight = 0;
					foreach (DataListRow row in _list.Rows)
					{
						if (row.Visible)
						{
							totalHeight += List.RowHeight;
						}
					}
					return new Size(totalWidth, totalHeight);
				}
				else
				{
					int totalHeight = List.Groups.Count * List.GroupHeight;
					foreach (DataListRow row in _list.Rows)
					{
						if (row.Visible)
						{
							totalHeight += List.RowHeight;
						}
					}
					return new Size(totalWidth, totalHeight);
				}
			}

			/// <summary>
			/// Without grouping, rows are walked and only visible ones are counted until the view
			/// index is reached, and y grows by RowHeight for each. An index past the end gives a 1
			/// by 1 rectangle at the origin. Example: rows visible, hidden, visible with RowHeight
			/// 20: index 1 is the third row, at y 20.
			/// </summary>
			public Rectangle GetRowBounds(int row)
			{
				int totalWidth = GetRequiredWidth();

				if (List.GroupColumn == null)
				{
					int rowNo = 0;
					int y = 0;
					foreach (DataListRow dataListRow in _list.Rows)
					{
						if (rowNo == row)
						{
							break;
						}
						if (dataListRow.Visible)
						{
							y += List.RowHeight;
							++rowNo;
						}
					}

					if (rowNo == row)
					{
						return new Rectangle(0, y, totalWidth, List.RowHeight);
					}
					else
					{
						return new Rectangle(0, 0, 1, 1);
					}
				}
				else
				{
					int rowNo = 0;
					int visibleRowNo = 0;
					int totalHeight = 0;
					// Each group adds its header height, and visibleRowNo counts the rows of
					// expanded groups; once it passes the index, the row lies in this group and
					// its offset is measured from the group's first row. Example: GroupHeight 24,
					// RowHeight 20, group A with view indexes 0 to 2 and group B starting at 3:
					// index 4 gives y 24 + 60 + 24 + 20 = 128.
					foreach (DataListGroup group in List.Groups)
					{
						++rowNo;
						totalHeight += List.GroupHeight;
						int numRows = group.VisibleRows.Count;
						if (group.Expanded)
						{
							visibleRowNo += numRows;
						}
						if (group.Expanded && visibleRowNo > row)
						{
							return new Rectangle(0, totalHeight + (row - (group.Rows[0]).ViewIndex) * List.RowHeight, totalWidth, List.RowHeight);
						}
						if (group.Expanded)
						{
							totalHeight += List.RowHeight * numRows;
						}
					}
					return new Rectangle(0, 0, 1, 1);
				}
			}

			/// <summary>
			/// Returns an empty rectangle when the list is not grouped. Otherwise y adds up the
			/// headers before this group and the visible rows of the expanded ones.
			/// </summary>
			public Rectangle GetGroupBounds(int group)
			{
				int totalWidth = GetRequiredWidth();

				if (List.GroupColumn == null)
				{
					return new Rectangle();
				}
				else
				{
					int rowNo = 0;
					int y = 0;
					foreach (DataListGroup dataListGroup in List.Groups)
					{
						if (group == rowNo)
						{
							return new Rectangle(0, y, totalWidth, List.GroupHeight);
						}
						y += List.GroupHeight;
						if (dataListGroup.Expanded)
						{
							y += dataListGroup.VisibleRows.Count * List.RowHeight;
						}
						++rowNo;
					}
					return new Rectangle(0, 0, 1, 1);
				}
			}

			public void InvalidateRow(DataListRow r)
			{
				Rectangle b = GetRowBounds(r.ViewIndex);
				// The row's content Y is moved into client coordinates by adding
				// AutoScrollPosition; passing false leaves child controls such as editors
				// uninvalidated.
				Invalidate(new Rectangle(AutoScrollPosition.X, b.Y + AutoScrollPosition.Y, GetRequiredWidth(), _list.RowHeight), false);
			}

			protected override void OnPaintBackground(PaintEventArgs e)
			{
				base.OnPaintBackground (e);
				Graphics g = e.Graphics;
				Size requiredSize = GetRequiredSize();
				// Translating by the scroll position lets the fills below use content coordinates.
				g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
				using (Brush backBrush = new SolidBrush(List.BackColor))
				{
					if (Height > requiredSize.Height)
					{
						// The space below the last row is filled with the list's back colour, and
						// the sort column's strip continues down through it in SORTCOLUMN_COLOR.
						Rectangle rect = new Rectangle(0, requiredSize.Height, Math.Max(Width, requiredSize.Width), Height - requiredSize.Height + 100);
						g.FillRectangle(backBrush, rect);

						if (ShowSortColumn && List.SortColumn != null && List.SortColumn.Visible)
						{
							using (Brush sortColBrush = new SolidBrush(SORTCOLUMN_COLOR))
							{
								int right = List.GetColumnLeft(List.Columns.IndexOf(List.SortColumn));
								Rectangle sortCol = new Rectangle(right, requiredSize.Height, List.SortColumn.Width, Height - requiredSize.Height);
								g.FillRectangle(sortColBrush, sortCol);
							}
						}
					}
				}
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				try
				{
					// Update the visible columns window
					if (List._headerControl.Offset != AutoScrollPosition.X)
					{
						List._headerControl.Offset = AutoScrollPosition.X;
						using (Graphics headerGraphics = List._headerControl.CreateGraphics())
						{
							// Redraw the header columns
							List._headerControl.DoPaint(headerGraphics, null);
						}
						List._filterControl.Offset = AutoScrollPosition.X;
					}
					// Rows are not painted while the list is loading; otherwise the grouped or
					// plain painting path is chosen by whether a group column is set.
					if (!List._isLoading)
					{
						if (List.GroupColumn == null)
						{
							PaintNormal(e);
						}
						else
						{
							PaintGrouped(e);
						}
					}
				}
				catch (Exception ex)
				{
					// A paint failure is logged as a warning instead of leaving OnPaint, and
					// base.OnPaint still runs.
					Log("DataList.OnPaint threw exception", ex);
				}
				base.OnPaint (e);
			}

			private void Log(string message, Exception exception)
			{
				// Lazy init
				if (_log == null)
				{
					// The logger is created on first use and kept in _log.
					_log = log4net.LogManager.GetLogger(typeof(DataList).FullName);
				}

				// Log it
				_log.Warn(message, exception);
			}
		}

		#endregion
	}
}
