using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Garletor.Desktop.Platform;

namespace Garletor.Platform.UI.DataListControl
{
	public partial class DataList : UserControl
	{
		public partial class BodyControl : UserControl
		{
			private const int WmKeyDown = 0x0100;
			private const int WmKeyUp = 0x0101;

			#region Methods

			#region Painting methods

			private void PaintNormal(PaintEventArgs e)
			{
				Graphics g = e.Graphics;
				int translateX = AutoScrollPosition.X;
				int translateY = AutoScrollPosition.Y;
				// The translation makes everything after it draw in content coordinates, so all
				// row and cell rectangles are measured from the top of the whole list.
				g.TranslateTransform(translateX, translateY);

				int top = 0;
				Rectangle visibleRectangle = VisibleRectangle;
				// Only rows from the first to the last visible real index are walked, and top
				// begins at the first row's offset. Hidden rows in that range are skipped without
				// moving top.
				int firstRow = GetFirstVisibleRowRealIndex(ref top);
				int currentTop = top;
				int lastRow = firstRow == -1 ? -1 : GetLastVisibleRowRealIndex(firstRow, ref currentTop);
				DataListColumn lastVisibleColumn = GetLastVisibleColumn();
				DataListRow lastRowInView = GetLastRowInView();

				// If either index falls outside the row collection, such as -1 when nothing is
				// visible, no rows are drawn and the empty-list message is shown instead.
				if (firstRow >= 0 && firstRow < List.Rows.Count && lastRow >= 0 && lastRow < List.Rows.Count)
				{
					// Draw visible rows
					for (int i = firstRow; i <= lastRow; i++)
					{
						DataListRow row = List.Rows[i];

						if (row.Visible)
						{
							DrawRow(_list, g, e, row, visibleRectangle, ref top,
								lastRowInView, lastVisibleColumn);
						}
					}
				}
				else if (!string.IsNullOrEmpty(List.NoRowsMessage))
				{
					g.DrawString(List.NoRowsMessage, List.Font, SystemBrushes.WindowText, 4, 4);
				}

				DrawFocusRectangle(g, e);
			}

			private void DrawRow(DataList list, Graphics g, PaintEventArgs e, DataListRow row, Rectangle visibleRectangle,
				ref int top, DataListRow lastRowInView, DataListColumn lastVisibleColumn)
			{
				int left = 0;
				bool firstCell = true; // For checkboxes
				int depth = row.Depth;
				bool canHaveChildRows = row.CanHaveChildRows;
				int rowHeight = list.RowHeight;
				bool showCheckBox = list.ShowCheckBox;
				bool isHierarchical = list.IsHierarchical;
				DataListColumn expandableColumn = list.ExpandableColumn;
				IDataListRowFormatter rowFormatter = list.RowFormatter;
				Color backColor = rowFormatter.GetBackColor(row);
				DataListColumn sortColumn = list.SortColumn;
				bool showSortColumn = ShowSortColumn;

				try
				{
					foreach (DataListColumn column in list.Columns)
					{
						// Only bother with visible columns
						if (column.Visible)
						{
							// Determine whether or not this column is the one with the checkboxes
							bool showThisCheckBox = showCheckBox &&	(firstCell && List.CheckBoxColumn == null || List.CheckBoxColumn == column);

							// Determine whether or not this is the column that contains the hierarchy info
							bool showHierarchyColumn = isHierarchical && column == expandableColumn;

							// Grab the column width - so we only do it once
							int columnWidth = column.Width;

							// Now work out the left offset of the cell text from the left edge of the row.
							// This is the multiple of checkboxes we've already added onto the x + the hierarchy offset.
							int cellTextOffset = showHierarchyColumn ? (depth + 1) * Indent : 0;

							// Draw hierarchy images first - if necessary
							if (showHierarchyColumn)
							{
								// We have to draw the column background now because we'll be making a small clipping region
								// directly in the left of this cell for the hierarchy images
								Rectangle cellTextRectangle = new Rectangle(left, top, cellTextOffset, rowHeight);

								// The hierarchy strip to the left of the cell text is filled in
								// its own clip region before the expand image and cell content are
								// drawn over it. It uses the sort shading when this column is the
								// sort column.
								using (Region r = new Region(cellTextRectangle))
								{
									// Now, the clipping region for the cell as a whole
									// will be abother region, a union of one or two rectangles, depending
									// on whether or not checkboxes are being used.
									Region thisRegion = g.Clip;
									g.Clip = r;
									g.Clip.Intersect(e.ClipRectangle);

									// This image is always the background color, but might be the sort color scheme instead
									using (Brush b = new SolidBrush(showSortColumn && column == List.SortColumn ? SORTCOLUMN_COLOR : backColor))
									{
										g.FillRectangle(b, cellTextRectangle);
									}

									g.Clip = thisRegion;
								}

								// We might need to draw the hierarchy images too, if this row can have children
								if (canHaveChildRows)
								{
									// Create the rectangle for the hierarchy thingummy
									Rectangle hierarchyBounds = new Rectangle(left + cellTextOffset - Indent, top, Indent, rowHeight);

									// Create a clipping region for the hierarchy image alone
									using (Region r = new Region(hierarchyBounds))
									{
										// Store the current clipping region
										Region thisRegion = g.Clip;

										// Set the current clipping region
										g.Clip = r;
										g.Clip.Intersect(e.ClipRectangle);

										// Determine which image to display
										Image img = row.Expanded ? List._imageList.Images[4] : List._imageList.Images[3];

										// Draw the image centered in the hierarchy rectangle
										g.DrawImageUnscaled(img, hierarchyBounds.X + (hierarchyBounds.Width - img.Width) / 2, hierarchyBounds.Y + (hierarchyBounds.Height - img.Height) / 2);

										// Restore the previous clipping region
										g.Clip = thisRegion;
									}
								}
							}

							// Define the bounds of the actual cell content
							Rectangle cellTextBounds;

							if (showThisCheckBox)
							{
								// The checkbox takes a square as wide as the row is high, placed
								// after the hierarchy offset, and the text starts after it.
								cellTextBounds =
									new Rectangle(left + cellTextOffset + rowHeight, top, columnWidth - rowHeight - cellTextOffset, rowHeight);
							}
							else
							{
								cellTextBounds =
									new Rectangle(left + cellTextOffset, top, columnWidth - cellTextOffset, rowHeight);
							}

							if (showThisCheckBox)
							{
								// If this is the column with the checkbox in it, we have a little work to do
								// Get the cell bounds
								Rectangle checkBoxBounds = new Rectangle(left + cellTextOffset, top, rowHeight, rowHeight);

								using (Region r = new Region(checkBoxBounds))
								{
									// Store the current clipping region
									Region thisRegion = g.Clip;

									// Set the current clipping color
									g.Clip = r;
									g.Clip.Intersect(e.ClipRectangle);

									DrawCheckBox(g, checkBoxBounds, row);

									// Restore the current clipping region
									g.Clip = thisRegion;
								}
							}

							// Now, get the cell graphics
							using (Region r = new Region(cellTextBounds))
							{
								// Store the previous clipping region
								Region thisRegion = g.Clip;

								// Set the clipping region to be the edges of the region we're going to fill
								g.Clip = r;
								g.Clip.Intersect(e.ClipRectangle);

								Rectangle gridBounds = cellTextBounds;

								if (List.GridLines)
								{
									// If grid lines are visible, the right hand column shares the grid line, except for the right-most column, so no grid line is drawn twice.
									// Make the area to display a little bit smaller to accommodate the grid lines
									bool isLastVisibleColumn = column == lastVisibleColumn;
									// With grid lines, each cell leaves 1px on its left edge and
									// bottom edge for its own line. The last visible column also
									// leaves 1px on its right, because no cell follows it to draw
									// that border.
									gridBounds = new Rectangle(cellTextBounds.X + 1, cellTextBounds.Y, cellTextBounds.Width - (isLastVisibleColumn ? 2 : 1), cellTextBounds.Height - 1);
								}

								// Draw the background
								// If we're editing a custom column,we don't want to re-draw it because it will blank out the editor.
								// Custom editors therefore each have to be responsible for encompassing the entire cell area.
								if (row != _editingRow || !_editingColumns.Contains(column))
								{
									// Need to check explicitly, because custom column cell renderers may be given an invisible rectangle to draw in
									if (cellTextBounds.IntersectsWith(visibleRectangle))
									{
										Color cellBackColor = backColor;
										// Using the remembered sort column completes the operation more quickly
										if (column == sortColumn & showSortColumn)
											cellBackColor = SORTCOLUMN_COLOR;

										// Only paint the selection rectangle if it's not in the hierarchical column.
										bool paintSelection = !(List.IsHierarchical && gridBounds.X < List.ExpandableColumnLeft);
										using (Brush brush = new SolidBrush(row.Selected && paintSelection ? DefaultColorTable.Highlight : cellBackColor))
										{
											g.FillRectangle(brush, gridBounds);
										}

										column.CellRenderer.DrawCell(list, row, column, g, gridBounds, row.DataObject[column.DataMember]);
									}
								}

								// If the list show grid lines,
								// draw them now
								if (List.GridLines)
								{
									bool isLastVisibleColumn = column == lastVisibleColumn;

									using (Brush brush = new SolidBrush(List.GridLinesColor))
									{
										using (Pen pen = new Pen(brush, 1))
										{
											if (isLastVisibleColumn)
											{
												g.DrawLines(pen, new[] {
													new Point(cellTextBounds.X, cellTextBounds.Y),
													new Point(cellTextBounds.X, cellTextBounds.Y + cellTextBounds.Height - 1),
													new Point(cellTextBounds.X + cellTextBounds.Width - 1, cellTextBounds.Y + cellTextBounds.Height - 1),
													new Point(cellTextBounds.X + cellTextBounds.Width - 1, cellTextBounds.Y)
												});
											}
											else
											{
												g.DrawLines(pen, new[] {
													new Point(cellTextBounds.X, cellTextBounds.Y),
													new Point(cellTextBounds.X, cellTextBounds.Y + cellTextBounds.Height - 1),
													new Point(cellTextBounds.X + cellTextBounds.Width - 1, cellTextBounds.Y + cellTextBounds.Height - 1),
												});
											}
										}
									}
								}

								// Restore the previous clipping region
								g.Clip = thisRegion;
							}

							// Set the left ready for the next column
							left += columnWidth;

							// No longer the first cell
							firstCell = false;
						}
					}

					// Fill in to the side, because we may have had to
					// redraw a 100px-wide sliver to make space for editing
					// controls
					Rectangle leftRectangle = new Rectangle(left, top, this.Width - left + 100, rowHeight);

					using (Region r = new Region(leftRectangle))
					{
						// Store the current clipping region
						Region thisRegion = g.Clip;

						// Set the current clipping region
						g.Clip = r;
						g.Clip.Intersect(e.ClipRectangle);

						// In principle we would replicate the background code used above, but since
						// the size of the rectangle is huge (100px) and we're not editing any of this infront of it,
						// that's not worth the cost

						// Restore the previous clipping region
						g.Clip = thisRegion;
					}
				}
				catch (Exception)
				{
				}

				// Set the top ready for the next row
				top += rowHeight;
			}

			private void DrawCheckBox(Graphics g, Rectangle checkBoxRectangle, DataListRow row)
			{
				// First of all,
				// fill the entire background of the existing cell
				Color backColor = List.RowFormatter.GetBackColor(row);
				using (Brush b = new SolidBrush(row.Selected ? DefaultColorTable.Highlight : backColor))
				{
					g.FillRectangle(b, checkBoxRectangle);
				}

				// Work out the rectangle required for drawing a checkbox
				int checkBoxCenterOffset = (checkBoxRectangle.Width - DataList.CheckBoxSize) / 2;

				// Work out the checkbox state
				if (ThemeUtil.IsAppThemed())
				{
					// The themed path adds the scroll offset back in, while the classic path does
					// not. Theme drawing goes around the Graphics transform set up in the paint
					// methods.
					DrawCheckBoxThemed(g, checkBoxRectangle.X + checkBoxCenterOffset + AutoScrollPosition.X, checkBoxRectangle.Y + checkBoxCenterOffset + AutoScrollPosition.Y, DataList.CheckBoxSize, DataList.CheckBoxSize, row.CheckBoxEnabled, row.CheckState, List.CheckBoxType);
				}
				else
				{
					DrawCheckBoxNotThemed(g, checkBoxRectangle.X + checkBoxCenterOffset, checkBoxRectangle.Y + checkBoxCenterOffset, DataList.CheckBoxSize, DataList.CheckBoxSize, row.CheckBoxEnabled, row.CheckState, List.CheckBoxType);
				}
			}

			private void DrawCheckBoxNotThemed(Graphics g, int x, int y, int width, int height, bool enabled, CheckState checkState, CheckBoxType checkBoxType)
			{
				ButtonState state = ButtonState.Flat;

				// Both Checked and Indeterminate draw a tick. Indeterminate also draws as inactive
				// so that it looks greyed.
				if (checkState != CheckState.Unchecked)
				{
					state |= ButtonState.Checked;
				}

				if (!enabled || checkState == CheckState.Indeterminate)
				{
					state |= ButtonState.Inactive;
				}

				if (checkBoxType == CheckBoxType.CheckBox)
				{
					ControlPaint.DrawCheckBox(g, x, y, width, height, state);
				}
				else
				{
					ControlPaint.DrawRadioButton(g, x, y, width, height, state);
				}
			}

			private void DrawCheckBoxThemed(Graphics g, int x, int y, int width, int height, bool enabled, CheckState checkState, CheckBoxType checkBoxType)
			{
				int state = checkBoxType == CheckBoxType.CheckBox  ? 1 : 1;

				if (checkState == CheckState.Checked)
				{
					state = checkBoxType == CheckBoxType.CheckBox ? 5 : 5;

					if (!enabled)
					{
						state = checkBoxType == CheckBoxType.CheckBox ? 8 : 8;
					}
				}
				else if (checkState == CheckState.Unchecked)
				{
					state = checkBoxType == CheckBoxType.CheckBox ? 1 : 1;

					if (!enabled)
					{
						state = checkBoxType == CheckBoxType.CheckBox ? 4 : 4;
					}
				}
				else if (checkState == CheckState.Indeterminate)
				{
					state = 9;

					if (!enabled)
					{
						state = 12;
					}
				}

				// The theme part and state numbers are passed through unchanged to the theme
				// drawing call.
				ThemeUtil.DrawBackground(g, "BUTTON", checkBoxType == CheckBoxType.CheckBox ? 3 : 2, state, x, y, width, height);
			}

			private void DrawFocusRectangle(Graphics g, PaintEventArgs e)
			{
				if (_list.ShouldDrawFocusRectangle)
				{
					if (!IsEditing && FocusedRow != null)
					{
						// If it's inside our client rectangle
						int index = FocusedRow.ViewIndex;

						Rectangle rowBounds = GetRowBounds(index);

						// Rows together with delimiters shouldn't be hierarchical. Children are expanded in-place,
						// inside the parent row with right indent by one additional level.
						int rowIndent = _list.IsHierarchical ? List.ExpandableColumnLeft + (FocusedRow.Depth + 1) * DataList.Indent : 0;
						rowBounds.X += rowIndent;
						rowBounds.Width -= rowIndent;

						if (rowBounds.IntersectsWith(VisibleRectangle))
						{
							using (Region clipRegion = new Region(rowBounds))
							{
								// As an optimisation,
								// we set a clipping region for the whole function - this way we have to do less work at the end to restore everything

								// Store the current clipping region
								Region thisRegion = g.Clip;

								// Set the current clipping color
								g.Clip = clipRegion;
								g.Clip.Intersect(e.ClipRectangle);

								// If the row is selected already,
								// we have to paint a dashed, invert-color border around the group
								bool selected = FocusedRow.Selected;

								if (selected)
								{
									// A selected row already has a highlight fill, so its focus
									// border uses a separate pen so that it stands out against the
									// highlight.
									g.DrawRectangle(DataList._selectedFocusPen, rowBounds.X, rowBounds.Y, rowBounds.Width - 1, rowBounds.Height - 1);
								}
								else
								{
									// If it's not selected, use a thin single dashed line that will show up against the background
									ControlPaint.DrawFocusRectangle(g, rowBounds);
								}

								// Restore the previous clipping region
								g.Clip = thisRegion;
							}
						}
					}
				}
			}

			private void PaintGrouped(PaintEventArgs e)
			{
				Graphics g = e.Graphics;
				Rectangle visibleRectangle = VisibleRectangle;

				int cumulativeTop = 0;
				// Group headers span the full content width, even where no column lies beyond the
				// last one.
				int fullWidth = GetRequiredWidth();
				g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);

				DataListColumn lastVisibleColumn = GetLastVisibleColumn();
				DataListRow lastRowInView = GetLastRowInView();

				foreach (DataListGroup group in List.Groups)
				{
					// Check the position of the group to determine if we need to draw it
					// This code is basically identical to the GetRowBounds method
					Rectangle drawingRectangle = new Rectangle(0, cumulativeTop, fullWidth, List.GroupHeight);

					if (drawingRectangle.IntersectsWith(visibleRectangle))
					{
						// Draw the group now
						using (Region r = new Region(drawingRectangle))
						{
							// Store the current clipping region
							Region thisRegion = g.Clip;

							// Set the current clipping region
							g.Clip = r;
							g.Clip.Intersect(e.ClipRectangle);

							List.GroupColumn.GroupRenderer.DrawGroup(List, group, g, drawingRectangle, false);

							// Restore the previous clipping region
							g.Clip = thisRegion;
						}
					}

					// Update out top position to reflect the drawing that we have done
					cumulativeTop += List.GroupHeight;

					// Rows of a collapsed group take no vertical space.
					if (group.Expanded)
					{
						foreach (DataListRow row in group.VisibleRows)
						{
							DrawRow(_list, g, e, row, visibleRectangle,
								ref cumulativeTop, lastRowInView, lastVisibleColumn);
						}
					}
				}

				// The empty message is shown only when there are no groups at all. Groups that are
				// present but empty show nothing.
				if (List.Groups.Count == 0 && !string.IsNullOrEmpty(List.NoRowsMessage))
				{
					g.DrawString(List.NoRowsMessage, List.Font, SystemBrushes.WindowText, 4, 4);
				}

				DrawFocusRectangle(g, e);
			}

			#endregion

			#region Event handling

			protected override void OnMouseDown(MouseEventArgs e)
			{
				base.OnMouseDown(e);

				// Clear the multiple selection row
				_singleSelectionRow = null;

				// Unfortunately I can't do something easier like give the DataListRow its bounds and
				// get it to figure it out, because the natural DataListRow support for painting makes this impossible
				// Let's work out what the user clicked on first of all
				object o = GetObjectAtPoint(e.X, e.Y);

				// Cache the ctrl and shift keys (used in e.g. multi-selection)
				bool shift = (ModifierKeys & Keys.Shift) == Keys.Shift;
				bool control = (ModifierKeys & Keys.Control) == Keys.Control;

				// If we clicked on a group, we may need to expand or collapse it
				if (o is DataListGroup)
				{
					DataListGroup g = (DataListGroup)o;
					// Work out the bounds of the group again
					Rectangle groupBounds = GetGroupBounds(g.ViewIndex);

					// Get the subrectangle of the expando button
					Rectangle expandoRectangle = List.GroupColumn.GroupRenderer.ButtonBounds;

					// Work out the coordinates
					int x = e.X - AutoScrollPosition.X - groupBounds.X;
					int y = e.Y - AutoScrollPosition.Y - groupBounds.Y;

					if (expandoRectangle.Contains(new Point(x, y)))
					{
						// If the group's expando rectangle contains the click,
						// toggle its expanded state
						g.Expanded = !g.Expanded;
					}
				}
				else if (o is DataListRow)
				{
					DataListRow row = (DataListRow)o;

					// We are editing and haven't finished the
					// edit then stop
					if (IsEditing && row != _editingRow)
					{
						if (!FinishEditing())
							return;
					}

					// Next, check to see if the focused cell needs to be changed
					FocusedRow = row;

					if (!shift && !control)
					{
						// Essentially we need to mess around with the list row collections to give the necessary behavior.
						// The behavior is different if the right mouse button is pressed.
						if (e.Button == MouseButtons.Left)
						{
							// If the row is selected and presuming the user just has one row selected
							// Don't do the standard behavior, because we don't want to clear
							// the list, we just want to make the row selected - this is a workaround for dragging
							if (row.Selected && List.SelectedRows.Count > 1)
							{
								_singleSelectionRow = row;
							}
							else if (!row.Selected)
							{
								// BeginUpdate returning false means the selection may not change
								// now. The click then stops, so no checkbox, expand or drag
								// handling runs.
								if (List.SelectedRows.BeginUpdate())
								{
									// Clear the list and select the row
									List.SelectedRows.Clear();
									row.Selected = true;
									List.SelectedRows.EndUpdate(true);
								}
								else
								{
									// We didn't change the selection,
									// but we may as well return anyway because we don't want to trigger anything downstream
									return;
								}
							}
						}
						else if (e.Button == MouseButtons.Right)
						{
							// Ideally, pressing the right mouse button wouldn't allow you to interfere with the selection,
							// but it's annoying if you right click on a single unselected row and can't work out why the menu doesn't do anything

							// Clear the list and select the row
							if (!row.Selected)
							{
								if (List.SelectedRows.BeginUpdate())
								{
									// Clear the list and select the row
									List.SelectedRows.Clear();
									row.Selected = true;
									List.SelectedRows.EndUpdate(true);
								}
								else
								{
									// We didn't change the selection,
									// but we may as well return anyway because we don't want to trigger anything downstream
									return;
								}
							}
						}

						// Minus amount for hierarchy clicks
						int cellTextOffset = _list.IsHierarchical ? (row.Depth + 1) * DataList.Indent : 0;

						// Determine if the row has a checkbox that should be updated
						if (List.ShowCheckBox && row.CheckBoxEnabled)
						{
							// We only have to bother if there is no checkbox column or the checkbox column is visible
							if (List.CheckBoxColumn == null || List.CheckBoxColumn.Visible)
							{
								// Work out the y that the CheckBoxRectangle should be around
								int checkBoxMiddle = (List.RowHeight - DataList.CheckBoxSize) / 2;

								// Amount to push the checkbox along horizontally
								int checkBoxMiddleX = checkBoxMiddle;

								// Adjust it for nested if we are in a hierarchy,
								// or if there is no checkbox column and the hierarchy is in the first column, or if there is a checkbox column
								// and it is the hierarchical column
								if (List.CheckBoxColumn == null && List.ExpandableColumnIndex == 0 || (List.CheckBoxColumn != null && List.CheckBoxColumn == List.ExpandableColumn))
								{
									checkBoxMiddleX += cellTextOffset;
								}

								// Work out the offset into the row if there is a checkbox column
								int xOffset = 0;

								if (List.CheckBoxColumn != null)
								{
									xOffset += List.GetColumnLeft(List.Columns.IndexOf(List.CheckBoxColumn));
								}

								// Work out the checkbox rectangle
								Rectangle checkBoxRectangle = new Rectangle(checkBoxMiddleX, checkBoxMiddle, DataList.CheckBoxSize, DataList.CheckBoxSize);

								Rectangle bounds = GetRowBounds(row.ViewIndex);
								int x = e.X - AutoScrollPosition.X - bounds.X - xOffset;
								int y = e.Y - AutoScrollPosition.Y - bounds.Y;

								// Checking happens after the selection change, so one click on a
								// checkbox both selects the row and toggles it.
								if (checkBoxRectangle.Contains(new Point(x, y)))
								{
									// Only change the value if the checkbox subrectangle is displayed
									row.Checked = !row.Checked;
								}
							}
						}

						// Determine if the row has a hierarchy image that should be expanded (if this list is a hierarchical one)
						if (List.IsHierarchical)
						{
							// Work out the "hitzone" of the hierarchy thingummy
							// It's basically a 10x10 rectangle in the middle vertically and at the position of the indent
							// again, nothing else makes sense because of the way the painting mechanism works
							// Work out the Y that the image should be drawn around vertically
							int hierarchyMiddle = (List.RowHeight - 10) / 2;

							// Create the rectangle onto which the hierarchy thingummy will be painted
							Rectangle hierarchyRectangle = new Rectangle(hierarchyMiddle + cellTextOffset - Indent,
								hierarchyMiddle, 10, 10);

							// Work out the equivalent bounds of the row so we can determine if we didn't click on the parent images
							Rectangle bounds = GetRowBounds(row.ViewIndex);
							int x = e.X - AutoScrollPosition.X - bounds.X - List.ExpandableColumnLeft;
							int y = e.Y - AutoScrollPosition.Y - bounds.Y;

							if (hierarchyRectangle.Contains(new Point(x, y)))
							{
								// Only change the value if the hierarchy subrectangle is displayed
								row.Expanded = !row.Expanded;
							}
						}
					}
					else if ((!shift) & (control))
					{
						row.Selected = !row.Selected;
					}
					else if (shift)
					{
						ExtendSelection(row, shift, control);
					}

					// Whether or not the row was focused and clicked,
					// we have to deal with drag and drop
					if (e.Button == MouseButtons.Left)
					{
						_mouseDownPoint = new Point(e.X, e.Y);
						_mouseDown = true;
					}
				}
				// Else if the user mouse-downed on an empty area,
				// finish any outstanding editing
				else if (o == null)
				{
					if (List.IsEditing)
					{
						List.FinishEditing();
					}

					// Clear any selection (selected rows or the focused row, including the dotted line selector on data grid)
					// if the control key is *not* pressed. This is required for multi-select to work
					if (!control)
					{
						bool hasSelection = List.SelectedRows.Count > 0 || FocusedRow != null;
						if (hasSelection)
						{
							if (List.SelectedRows.BeginUpdate())
							{
								// Clear the list and select the row
								List.SelectedRows.Clear();

								FocusedRow = null;

								List.SelectedRows.EndUpdate(true);
							}
							else
							{
								// We didn't change the selection,
								// but we may as well return anyway because we don't want to trigger anything downstream
								return;
							}
						}
					}
				}
			}

			protected override bool IsInputKey(Keys key)
			{
				switch (key)
				{
					case Keys.Prior:
					case Keys.Next:
					case Keys.End:
					case Keys.Home:
					case Keys.Left:
					case Keys.Up:
					case Keys.Right:
					case Keys.Down:
					// Shift with Up or Down is listed separately because the combined Keys value
					// does not equal the plain arrow value.
					case Keys.Up | Keys.Shift:
					case Keys.Down | Keys.Shift:
						{
							return(true);
						}
						// Escape is claimed only while editing, so outside an edit it can still
						// reach a cancel button.
						case Keys.Escape:
						{
							// Allow esc. to finish editing
							return IsEditing;
						}
					default:
						{
							return(base.IsInputKey(key));
						}
				}
			}

			///<summary>
			/// Handles editing and navigation keys before they reach any child control.
			///</summary>
			///<param name="m">The message from the platform</param>
			///<returns>Indication if key press is processed or more processing of key is needed</returns>
			protected override bool ProcessKeyPreview(ref Message m)
			{
				// The low word of WParam holds the virtual key code, without the modifier bits
				// that Keys flags would carry.
				Keys key = (Keys)((int)m.WParam & 0xffff);

				if (m.Msg == WmKeyDown)
				{
					if (key == Keys.Escape)
					{
						if (IsEditing)
						{
							// If we're editing cancel any edit and don't bother dis-selecting anything
							CancelEditing();

							return true;
						}
					}
					else if (key == Keys.Return || key == Keys.Return)
					{
						if (IsEditing)
						{
							// If we're editing commit the edit
							// (user probably pressed return in a multi-line edit box)
							FinishEditing();

							return true;
						}
					}

					// On key down events for Up ,Down,Home,END,PageUp,Next
					if (key == Keys.Up || key == Keys.Down || key == Keys.Next || key == Keys.Prior || key == Keys.Home || key == Keys.End)
					{
						// Navigation keys are turned into OnKeyDown calls here and marked handled,
						// so a child editor or the form never gets them. The KeyEventArgs carries
						// no modifiers, so OnKeyDown reads Shift and Ctrl from ModifierKeys
						// instead.
						KeyEventArgs keyArgs = new KeyEventArgs(key);
						OnKeyDown(keyArgs);

						return true;
					}
				}
				else if (m.Msg == WmKeyUp)
				{
					// On key up events for Up ,Down,Home,END,PageUp,Next
					if (key == Keys.Up || key == Keys.Down || key == Keys.Next || key == Keys.Prior || key == Keys.Home || key == Keys.End)
					{
						KeyEventArgs keyArgs = new KeyEventArgs(key);
						OnKeyUp(keyArgs);

						return true;
					}
				}

				// Pass all keys to the control first
				return base.ProcessKeyPreview(ref m);
			}

			/// <summary>
			/// Keys consumed here never reach the form's own command handling, such as an accept or
			/// cancel button.
			/// </summary>
			protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
			{
				// This method is required to override the original key-down behaviour to execute without passing to controls underneath the list (i.e. Close button events)
				int wparam = msg.WParam.ToInt32();

				// Space is handled here only when not editing, so an editor still receives spaces
				// typed into it.
				if (wparam == (int)Keys.Space && !List.IsEditing)
				{
					OnKeyDown(new KeyEventArgs(keyData));
					return true;
				}

				if (wparam == (int)Keys.Up || wparam == (int)Keys.Down || wparam == (int)Keys.Next || wparam == (int)Keys.Prior || wparam == (int)Keys.Home || wparam == (int)Keys.End)
				{
					KeyEventArgs keyArgs = new KeyEventArgs(keyData);
					OnKeyDown(keyArgs);
					return true;
				}

				return base.ProcessCmdKey(ref msg, keyData);
			}

			protected override bool ProcessDialogChar(char charCode)
			{
				// This is for alphanumeric characters only
				if (ModifierKeys == Keys.None && char.IsLetterOrDigit(charCode))
				{
					ProcessJumpChar(charCode);
					return true;
				}
				else
				{
					return base.ProcessDialogChar(charCode);
				}
			}

			private void ProcessJumpChar(char c)
			{

				// If we don't have one already
				// create the key timeout timer
				if (_jumpToRowTimer == null)
				{
					_jumpToRowTimer = new Timer();

					// Set the interval
					_jumpToRowTimer.Interval = 200;
					_jumpToRowTimer.Tick += _jumpToRowTimer_Tick;
				}

				// Create a new prefix search if we required
				if (_jumpToRowPrefix == null)
				{
					_jumpToRowPrefix = new StringBuilder();
				}

				_jumpToRowPrefix.Append(c);

				// If we didn't find the word
				// try a recapture
				// The bugger with this code, is that it relies on trapping IsInputKey events in the control itself,
				// which could cause problems with edit controls etc.
				if (!JumpToRow())
				{
					_jumpToRowPrefix = new StringBuilder();
					_jumpToRowPrefix.Append(c);

					// Jump to row again now we have a clean buffer
					JumpToRow();
				}

				// Reset the input count
				_jumpToRowTimer.Stop();

				// We haven't started the timer so a stop at this
				// stage is sensible
				_jumpToRowTimer.Start();
			}

			private void _jumpToRowTimer_Tick(object sender, EventArgs e)
			{
				_jumpToRowTimer.Stop();

				_jumpToRowPrefix = null;
			}

			// Now, I know what you're thinking - "This is duplicate code with FindRow",
			// and in principle you'd be right, but I don't really want to go off and jump
			// to the next column along - probably a lot of work, so I've just
			// copied the code to stop jumping to another column - even though it will probably wrap round to the first when it fails
			private bool JumpToRow()
			{
				// Avoid dereferencing null objects
				if (List.SortColumn != null && List.SortColumn.CanJumpToRow)
				{
					string prefix = _jumpToRowPrefix.ToString();

					// Get the focused row - if there is one
					DataListRow focusedRow = List.FocusedRow;
					int focusedRowIndex = (focusedRow != null) ? List.Rows.IndexOf(focusedRow) : -1;

					// Determine if the focused row matches what we search for
					bool rowFocused = focusedRow != null && MatchRowPrefix(focusedRow, prefix);

					// Get the next row - which could be null
					DataListRow nextRow = GetNextVisibleRow(focusedRowIndex);

					// If the focused row matches, and the next row does
					// then jump to it
					if (rowFocused && nextRow != null && MatchRowPrefix(nextRow, prefix))
					{
						// Select the row and focus it

						if (List.SelectedRows.BeginUpdate())
						{
							List.SelectedRows.Clear();
							List.FocusedRow = nextRow;

							nextRow.Selected = true;
							List.SelectedRows.EndUpdate(true);

							return true;
						}
						else
							return false;
					}

					// Else search the list for a suitable row
					int index = GetFirstMatchingRowIndex(0, prefix);

					// If the row was found,
					// focus it
					if (index != -1)
					{
						// Select the row and focus it

						if (List.SelectedRows.BeginUpdate())
						{
							List.SelectedRows.Clear();
							List.FocusedRow = List.Rows[index];

							List.Rows[index].Selected = true;
							List.SelectedRows.EndUpdate(true);
							return true;
						}
						else
							return false;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}

			private bool MatchRowPrefix(DataListRow row, string prefix)
			{
				string rowText = List.SortColumn.CellRenderer.GetText(row, List.SortColumn);

				// The match is a case-insensitive prefix test using the current culture's
				// lowercase rules. An empty prefix matches every row.
				return rowText.ToLower().StartsWith(prefix.ToLower());
			}

			private DataListRow GetNextVisibleRow(int index)
			{
				// Search through the rows one at a time until we find a visible one
				while (++index < List.Rows.Count)
				{
					// We have to check the index too,
					// because it could be invalid
					if (List.Rows[index].Visible)
						return List.Rows[index];
				}

				return null;
			}

			private int GetFirstMatchingRowIndex(int startIndex, string prefix)
			{
				// Now, we want to try and find a prefix that matches something - presumably whatever was typed last
				for (; startIndex < List.Rows.Count; startIndex++)
				{
					if (List.Rows[startIndex].Visible && MatchRowPrefix(List.Rows[startIndex], prefix))
					{
						return startIndex;
					}
				}

				return -1;
			}

			protected override void OnKeyDown(KeyEventArgs e)
			{
				// Pass it off to the base class first
				base.OnKeyDown(e);

				// Cache the ctrl and shift state
				bool shift = (ModifierKeys & Keys.Shift) == Keys.Shift;
				bool control = (ModifierKeys & Keys.Control) == Keys.Control;

				if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
				{
					// Check if the editing control is currently being
					// updated
					// and cancel the navigation if validation failed
					if (IsEditing)
					{
						if (!FinishEditing()) return;
					}

					// If there was a row focused,
					// find the next one and focus it (if there was one)
					if (FocusedRow != null)
					{
						int index = _list.Rows.IndexOf(FocusedRow);
						int selectIndex = -1;

						// Find the next visible row along
						if (e.KeyCode == Keys.Down)
						{
							while (++index < _list.Rows.Count)
							{
								if (List.Rows[index].Visible)
								{
									selectIndex = index;
									break;
								}
							}
						}
						else
						{
							while (--index >= 0)
							{
								if (List.Rows[index].Visible)
								{
									selectIndex = index;
									break;
								}
							}
						}

						// Select it
						if (selectIndex != -1)
						{
							DataListRow row = List.Rows[selectIndex];

							ExtendSelection(row, shift, control);
						}
					}
					else if (List.Rows.VisibleCount > 0)
					{
						ExtendSelection(List.GetRowAtViewIndex(0), shift, control);
					}
				}
				else if (e.KeyCode == Keys.Home)
				{
					if (List.Rows.VisibleCount > 0)
					{
						ExtendSelection(List.GetRowAtViewIndex(0), shift, control);
					}
				}
				else if (e.KeyCode == Keys.End)
				{
					if (List.Rows.VisibleCount > 0)
					{
						ExtendSelection(List.GetRowAtViewIndex(List.Rows.VisibleCount - 1), shift, control);
					}
				}
				else if (e.KeyCode == Keys.Next || e.KeyCode == Keys.Prior)
				{
					// FocusedRow.ViewIndex is a position among visible rows, so the clamps below
					// use VisibleCount and not Rows.Count.
					if (List.Rows.Count > 0 && FocusedRow != null)
					{
						// Work out how many rows can be visible at once
						int numberOfVisibleRows = this.ClientSize.Height / List.RowHeight;

						// Page Down and Page Up move by one screen of rows, clamped to the visible
						// range. For example, with a 200px client height and 18px rows, a page is
						// 11 rows, so moving down from view index 95 of 100 visible rows lands on
						// 99.
						int index = (e.KeyCode == Keys.Next) ? Math.Min(List.Rows.VisibleCount - 1, FocusedRow.ViewIndex + numberOfVisibleRows)
							: Math.Max(0, FocusedRow.ViewIndex - numberOfVisibleRows);

						ExtendSelection(List.GetRowAtViewIndex(index), shift, control);
					}
				}
				else if (e.KeyCode == Keys.Space)
				{
					if (control)
					{
						if (FocusedRow != null)
						{
							bool curState = FocusedRow.Selected;
							FocusedRow.Selected = !curState;
						}
					}
					else if (List.ShowCheckBox)
					{
						// Traverse the selected rows and toggle their checkboxes (if they have them)
						foreach (DataListRow row in List.SelectedRows)
						{
							if (row.CheckBoxEnabled)
							{
								row.Checked = !row.Checked;
							}
						}
					}
					else if (FocusedRow != null)
					{
						// Only bother changing things if we have to
						if (List.SelectedRows.Count != 1 || List.SelectedRows[0] != FocusedRow)
						{
							bool curState = FocusedRow.Selected;

							// Clear the list and select the row
							if (List.SelectedRows.BeginUpdate())
							{
								List.SelectedRows.Clear();
								FocusedRow.Selected = !curState;
								List.SelectedRows.EndUpdate(true);
							}
						}
					}
				}
				else if (e.KeyCode == Keys.A && control)
				{
					List.SelectAll();
				}
				else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
				{
					List.OnDefaultAction(e);
				}
				else if (e.KeyCode == Keys.F5)
				{
					List.OnRefreshAction();
				}
				else if (e.KeyCode == Keys.Escape)
				{
					CancelEditing();
				}
				else if (e.KeyCode == Keys.C && control)
				{
					// Copy the selected rows
					List.CopySelectedRows();
				}
				else if (e.KeyCode == Keys.Left)
				{
					// Left and Right act only when exactly one row is selected. Left collapses an
					// expanded row. On a collapsed row with a parent it moves to the parent.
					if (List.SelectedRows.Count == 1)
					{
						if (List.SelectedRows[0].CanHaveChildRows && List.SelectedRows[0].Expanded)
						{
							List.SelectedRows[0].Expanded = false; // collapse parent
						}
						else if (List.SelectedRows[0].CanHaveChildRows && !List.SelectedRows[0].Expanded && List.SelectedRows[0].ParentRow != null)
						{
							// Select parent only if this node is already collapsed and there's some parent.
							ExtendSelection(List.SelectedRows[0].ParentRow, false, false);
						}
					}
				}
				else if (e.KeyCode == Keys.Right && List.SelectedRows.Count == 1)
				{
					// Right expands a collapsed row. On a row that is already expanded and has
					// children, it moves to the first child.
					if (List.SelectedRows[0].CanHaveChildRows && !List.SelectedRows[0].Expanded)
					{
						List.SelectedRows[0].Expanded = true;
					}
					else if (List.SelectedRows[0].CanHaveChildRows && List.SelectedRows[0].Expanded && List.SelectedRows[0].ChildRows != null &&
							List.SelectedRows[0].ChildRows.Count > 0)
					{
						// Select first child only if disclosure state is expanded.
						ExtendSelection(List.SelectedRows[0].ChildRows[0], false, false);
					}
				}
			}

			/// <summary>
			/// Shift extends a range from an anchor row. Ctrl alone moves only the focus and never
			/// changes the selection. Without modifiers the selection is replaced by the target
			/// row, or by the first visible row when nothing was selected.
			/// </summary>
			private void ExtendSelection(DataListRow row, bool shift, bool control)
			{
				if (shift)
				{
					FocusedRow = row;

					// With nothing selected, Shift simply selects the target row.
					if (List.SelectedRows.Count == 0)
					{
						row.Selected = true;
					}
					else
					{
						// Work out the start and end
						// NB that these could be in the opposite direction
						// start and end tidying happens below
						int startIndex = control ? List.SelectedRows[List.SelectedRows.Count - 1].ViewIndex : List.SelectedRows[0].ViewIndex;
						int endIndex = row.ViewIndex;

						// Work out the incremental value of counting from one to the other
						int search = startIndex > endIndex ? -1 : 1;

						// Clear the selection
						if (List.SelectedRows.BeginUpdate())
						{
							// Extend the selection
							if (startIndex != endIndex)
							{
								// The loop starts one step past the anchor and stops one step past
								// the clicked row, so both ends are covered in either direction.
								// For example, anchor 5 and clicked row 2 give a step of -1 and
								// add rows 4, 3 and 2.
								for (int i = startIndex + search; i != endIndex + search; i += search)
								{
									List.SelectedRows.Add(List.GetRowAtViewIndex(i));
								}

								// If we extended in one direction (forward or reverse) we
								// may need to deselect some rows in the opposite direction
								// If we're not pressing control then we have to do this
								if (!control)
								{
									// Check if we have to deselect anything
									ArrayList doomedRows = new ArrayList();

									foreach (DataListRow r in List.SelectedRows)
									{
										// Check if we have to deselect this row
										int index = r.ViewIndex;

										// Step 1, forwards
										if (search == 1 && ((index < startIndex) || (index > endIndex)))
										{
											doomedRows.Add(r);
										}
										// Step 2, backwards
										else if (search == -1 && ((index < endIndex) || (index > startIndex)))
										{
											doomedRows.Add(r);
										}
									}

									foreach (DataListRow r in doomedRows)
									{
										r.Selected = false;
									}
								}
							}
							else
							{
								// Else we just clicked the one that was already selected
								// so just select it - shift down by itself clears and selects the clicked row
								List.SelectedRows.Clear();
								row.Selected = true;
							}

							List.SelectedRows.EndUpdate(true);
						}
					}
				}
				else if (control)
				{
					// With Ctrl held and no focused row yet, focus goes to the first visible row
					// instead of the target.
					if (FocusedRow == null)
					{
						if (List.Rows.VisibleCount > 0)
						{
							FocusedRow = List.GetRowAtViewIndex(0);
						}
					}
					else
					{
						FocusedRow = row;
					}
				}
				else
				{
					// First of all, if we are extending from nothing, start at zero
					if (List.SelectedRows.Count == 0)
					{
						// Clear and refill the selection
						if (List.SelectedRows.BeginUpdate())
						{
							List.SelectedRows.Clear();

							if (List.Rows.VisibleCount > 0)
							{
								FocusedRow = List.GetRowAtViewIndex(0);
								FocusedRow.Selected = true;
							}

							List.SelectedRows.EndUpdate(true);
						}
					}
					else
					{
						if (List.SelectedRows.BeginUpdate())
						{
							List.SelectedRows.Clear();
							FocusedRow = row;
							row.Selected = true;
							List.SelectedRows.EndUpdate(true);
						}
					}
				}
			}

			#endregion

			#endregion
		}
	}
}
