using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Platform.UI.DataListControl
{
	public partial class DataList : UserControl
	{
		#region Data binding

		/// <summary>
		/// Applies one change notification from the bound list. Only top-level rows (ParentRow ==
		/// null) carry a _dataIndex into the source list; child rows are skipped in every branch.
		/// </summary>
		private void BindingList_ListChangedImpl(ListChangedEventArgs e)
		{
			switch (e.ListChangedType)
			{
				case ListChangedType.ItemChanged:
					// Finds the one top-level row for the changed item, reloads it and returns. If
					// no row matches, nothing is redrawn and no event is raised.
					foreach (DataListRow row in Rows)
					{
						if (row.ParentRow == null && row._dataIndex == e.NewIndex)
						{
							ReloadRow(row);
							OnDataChanged();
							OnSumChanged();
							return;
						}
					}
					return;

				case ListChangedType.ItemAdded:
				{
					// The new row is not yet in Rows, so the index shift below leaves its own
					// _dataIndex alone.
					DataListRow newRow = new DataListRow(this, 0);
					newRow._dataIndex = e.NewIndex;
					newRow._dataObject = new DataListRow.Data(newRow, DataSourceBindingList[e.NewIndex]);

					// Moves every existing row at or after the insertion point down by one.
					// Example: inserting at 2 turns indices 2 and 3 into 3 and 4, so they stay
					// aligned with the source list.
					foreach (DataListRow row in Rows)
					{
						if (row.ParentRow == null && row._dataIndex >= e.NewIndex)
						{
							row._dataIndex++;
						}
					}

					if (GroupColumn != null)
					{
						object value = newRow.DataObject[GroupColumn.DataMember];
						DataListGroup group = Groups.FindGroupForValue(value);
						if (group != null)
						{
							newRow._visible = group.Expanded;
							// GetInsertionIndex returns a negative bitwise complement when no
							// equal row exists, in the same way as BinarySearch. Both cases are
							// mapped to a plain position.
							int insertionIndex = group.Rows.GetInsertionIndex(0, group.Rows.Count - 1, newRow, SortColumn, SortOrder);
							int groupPosition = insertionIndex < 0 ? ~insertionIndex : insertionIndex;
							group.Rows.Insert(groupPosition, newRow);

							// Rows is the flat display list, so the new row must go after the
							// previous row's child rows as well as after the row itself. Otherwise
							// it would split a parent from its children.
							if (groupPosition > 0)
							{
								DataListRow previousRow = group.Rows[groupPosition - 1];
								int rowIndex = Rows.IndexOf(previousRow) + 1;
								while (rowIndex < Rows.Count && Rows[rowIndex].ParentRow != null)
								{
									rowIndex++;
								}
								Rows.Insert(rowIndex, newRow);
							}
							else if (group.ViewIndex == 0)
							{
								Rows.Insert(0, newRow);
							}
							else
							{
								// The new row is first in a group that is not the first group, so
								// it goes after the last row (and that row's children) of the
								// group shown just before it.
								DataListGroup previousGroup = Groups[group.ViewIndex - 1];
								DataListRow lastRow = previousGroup.Rows[previousGroup.Rows.Count - 1];
								int rowIndex = Rows.IndexOf(lastRow) + 1;
								while (rowIndex < Rows.Count && Rows[rowIndex].ParentRow != null)
								{
									rowIndex++;
								}
								Rows.Insert(rowIndex, newRow);
							}

							Body.UpdateAutoScrollMinSize();
							OnSumChanged();
							Body.Invalidate();
							return;
						}

						// A value with no group gets a new group, appended at the end and
						// collapsed. Its row is added at the end of Rows rather than at a sorted
						// position.
						group = new DataListGroup(this, Groups.Count);
						Groups.Add(group);
						group._value = value;
						group.Rows.Add(newRow);
						group.Expanded = false;
						Rows.Add(newRow);
						Body.UpdateAutoScrollMinSize();
						OnSumChanged();
						Body.Invalidate();
						return;
					}

					// Ungrouped case: the sorted insertion point is computed among the top-level
					// rows only. It is then converted to an index in the flat Rows list.
					DataListRowCollection topLevelRows = TopLevelRows;
					int index = topLevelRows.GetInsertionIndex(0, topLevelRows.Count - 1, newRow, SortColumn, SortOrder);
					int position = index < 0 ? ~index : index;
					if (position == topLevelRows.Count)
					{
						Rows.Add(newRow);
					}
					else
					{
						// Converts the top-level position to a Rows index. The loop then moves
						// past any child rows at that point.
						position = Rows.IndexOf(topLevelRows[position]);
						while (position < Rows.Count && Rows[position].ParentRow != null)
						{
							position++;
						}
						Rows.Insert(position, newRow);
					}

					Body.UpdateAutoScrollMinSize();
					OnSumChanged();
					// position is a Rows index in both branches, so the redraw is skipped when the
					// new row is scrolled out of view.
					if (Body.IsRowVisible(position))
					{
						Body.Invalidate();
					}
					return;
				}

				case ListChangedType.ItemDeleted:
					// First pass: shifts the rows after the deleted item up by one and marks the
					// deleted item's row with -1. Rows is not changed while it is being
					// enumerated.
					foreach (DataListRow row in Rows)
					{
						if (row.ParentRow == null)
						{
							if (row._dataIndex > e.NewIndex)
							{
								row._dataIndex--;
							}
							else if (row._dataIndex == e.NewIndex)
							{
								row._dataIndex = -1;
							}
						}
					}

					// Second pass: removes the marked row. The break both limits the removal to
					// one row and leaves the foreach before the changed collection is enumerated
					// again.
					foreach (DataListRow row in Rows)
					{
						if (row.ParentRow == null && row._dataIndex == -1)
						{
							if (row.Expanded)
							{
								// Child row data is reset before the parent row leaves the list.
								row.ResetChildRowData();
							}

							if (GroupColumn != null)
							{
								DataListGroup emptyGroup = null;
								// Removes the row from the groups in view order until the group
								// that becomes empty is found. From that group on, every group's
								// _viewIndex drops by one. The emptied group is included, but it
								// is removed right after, so the later groups close the gap.
								foreach (DataListGroup group in Groups)
								{
									if (emptyGroup == null)
									{
										group.Rows.Remove(row);
										if (group.Rows.Count == 0)
										{
											emptyGroup = group;
										}
									}
									if (emptyGroup != null)
									{
										group._viewIndex--;
									}
								}
								if (emptyGroup != null)
								{
									Groups.Remove(emptyGroup);
								}
							}

							Rows.Remove(row);
							// The row is deselected and unfocused after removal so that no
							// selection or focus state points at a row that is no longer shown.
							row.Selected = false;
							if (row == FocusedRow)
							{
								FocusedRow = null;
							}
							break;
						}
					}

					Body.UpdateAutoScrollMinSize();
					Body.Invalidate();
					OnSumChanged();
					return;

				// Any other change type besides Reset is ignored.
				case ListChangedType.Reset:
					Reload();
					return;
			}
		}

		/// <summary>
		/// Replaces all existing columns with one column per table column. Name, DataMember and
		/// DataType are all taken from the DataColumn.
		/// </summary>
		private void DoAutoGenerateColumns(DataTable table)
		{
			Columns.Clear();
			foreach (DataColumn dataColumn in table.Columns)
			{
				DataListColumn column = new DataListColumn();
				column.DataType = dataColumn.DataType;
				column.Name = dataColumn.ColumnName;
				column.DataMember = dataColumn.ColumnName;
				Columns.Add(column);
			}
		}

		/// <summary>
		/// Detaches from the previous binding list first, so its ListChanged events no longer reach
		/// this control after the source changes.
		/// </summary>
		private void DataBindList()
		{
			if (_dataSourceBindingList != null)
			{
				_dataSourceBindingList.ListChanged -= _listChangedEventHandler;
			}
			_dataSourceList = (IList)_dataSource;
			_dataSourceBindingList = null;
			DataBind();
		}

		/// <summary>
		/// Rebuilds all rows from DataSourceList, with each row's _dataIndex equal to its position
		/// in the list.
		/// </summary>
		private void DataBind()
		{
			ClearData();

			int index = 0;
			foreach (object item in DataSourceList)
			{
				DataListRow row = new DataListRow(this, index);
				row._dataIndex = index;
				row._dataObject = new DataListRow.Data(row, item);
				Rows.Add(row);

				// A column with no DataType takes it from the first row that yields one. Once set,
				// it is never overwritten here.
				foreach (DataListColumn column in Columns)
				{
					if (column.DataType == null)
					{
						column.DataType = row.DataObject.GetDataType(column.DataMember);
					}
				}
				index++;
			}

			// Child rows are created before grouping or sorting, so the rows being ordered already
			// have their children.
			if (_precreateChildRows && _childRowDataProvider != null)
			{
				foreach (DataListRow row in TopLevelRows)
				{
					row.CreateChildRows();
				}
			}

			_bodyControl.UpdateAutoScrollMinSize();

			// Group() is used instead of Sort() when a group column is set.
			if (GroupColumn != null)
			{
				Group();
			}
			else
			{
				Sort();
			}

			if (AutoSizeColumns || StretchLastColumn)
			{
				UpdateColumnWidths();
			}

			Body.Refresh();
		}

		/// <summary>
		/// Merges the rows of a new data table into the bound data table, matching rows by primary key.
		/// </summary>
		/// <param name="oldDataTable">The bound data table.</param>
		/// <param name="newDataTable">The data table holding the new data.</param>
		public void UpdateDataTable(DataTable oldDataTable, DataTable newDataTable)
		{
			// Both tables must have a primary key: the old table's key columns give the values,
			// and Rows.Find on the new table searches by its own key. Example: old keys 1,2,3 and
			// new keys 2,3,4 give row 1 deleted, rows 2 and 3 overwritten if any value differs,
			// and row 4 added.
			DataColumn[] primaryKeyColumns = oldDataTable.PrimaryKey;
			for (int i = 0; i < oldDataTable.Rows.Count; i++)
			{
				DataRow oldRow = oldDataTable.Rows[i];
				object[] key = GetPrimaryKey(primaryKeyColumns, oldRow);
				DataRow newRow = newDataTable.Rows.Find(key);
				if (newRow == null)
				{
					// Delete followed by AcceptChanges removes the row from Rows at once. The next
					// row moves into slot i, so i-- makes the loop read it.
					oldRow.Delete();
					oldDataTable.AcceptChanges();
					i--;
				}
				else
				{
					if (!ItemArrayEquals(oldRow.ItemArray, newRow.ItemArray))
					{
						// LoadDataRow with acceptChanges true finds the existing row by primary
						// key, overwrites it, and leaves it Unchanged. Rows with equal values are
						// not touched, so they raise no change.
						oldDataTable.LoadDataRow(newRow.ItemArray, true);
					}
					// Matched rows are marked deleted in the new table. After the AcceptChanges
					// below, only the rows with no old counterpart remain.
					newRow.Delete();
				}
			}

			newDataTable.AcceptChanges();

			foreach (DataRow row in newDataTable.Rows)
			{
				// The remaining new rows have keys not present in the old table, so LoadDataRow
				// adds them as new rows.
				oldDataTable.LoadDataRow(row.ItemArray, true);
			}

			OnSumChanged();
		}

		private object[] GetPrimaryKey(DataColumn[] primaryKeyColumns, DataRow row)
		{
			object[] key = new object[primaryKeyColumns.Length];
			for (int i = 0; i < key.Length; i++)
			{
				key[i] = row[primaryKeyColumns[i]];
			}
			return key;
		}

		/// <summary>
		/// Compares position by position up to i1's length with Equals, so boxed values and DBNull
		/// compare by value. i2 must be at least as long as i1.
		/// </summary>
		private bool ItemArrayEquals(object[] i1, object[] i2)
		{
			for (int i = 0; i < i1.Length; i++)
			{
				if (!Equals(i1[i], i2[i]))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// With a group column set, rows are always ordered by the group value ascending; sortOrder
		/// applies only within each group. OrderBy is stable, so equal keys keep their current
		/// order.
		/// </summary>
		private static IEnumerable<DataListRow> QuickSortUsingLinq(DataListRowCollection rows, DataListColumn groupColumn, DataListColumn sortColumn, SortOrder sortOrder)
		{
			if (groupColumn != null)
			{
				if (sortOrder == SortOrder.Descending)
				{
					return rows.ToArray()
						.OrderBy(x => x.DataObject[groupColumn.DataMember], groupColumn.Comparer)
						.ThenByDescending(x => x.DataObject[sortColumn.DataMember], sortColumn.Comparer);
				}
				return rows.ToArray()
					.OrderBy(x => x.DataObject[groupColumn.DataMember], groupColumn.Comparer)
					.ThenBy(x => x.DataObject[sortColumn.DataMember], sortColumn.Comparer);
			}

			if (sortOrder == SortOrder.Descending)
			{
				return rows.ToArray().OrderByDescending(x => x.DataObject[sortColumn.DataMember], sortColumn.Comparer);
			}
			return rows.ToArray().OrderBy(x => x.DataObject[sortColumn.DataMember], sortColumn.Comparer);
		}

		private static void QuickSort(DataListRowCollection rows, DataListColumn groupColumn, DataListColumn sortColumn, SortOrder sortOrder)
		{
			// The sort source is an array copy of rows, so rows can be cleared before the lazy
			// sequence is read. ToArray then runs the sort once before the rows are re-added.
			IEnumerable<DataListRow> sortedRows = QuickSortUsingLinq(rows, groupColumn, sortColumn, sortOrder);
			rows.Clear();
			rows.AddRange(sortedRows.ToArray());
		}

		/// <summary>
		/// Raises the restoring state event.
		/// </summary>
		/// <param name="state">State.</param>
		protected virtual void OnRestoringState(UIState state)
		{
			if (RestoringState != null)
			{
				RestoringState(this, new RestoringStateEventArgs(state));
			}
		}

		#endregion

	    #region Public events

        /// <summary>
        /// Restoring state event argument class.
        /// </summary>
        public class RestoringStateEventArgs : EventArgs
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="state">State.</param>
            public RestoringStateEventArgs(UIState state)
            {
                State = state;
            }

            /// <summary>
            /// State.
            /// </summary>
            public UIState State { get; private set; }
        }

	    #endregion

		#region Public renderers

		/// <summary>
		/// Default column header renderer.
		/// </summary>
		public class DefaultHeaderRenderer : IDataListHeaderRenderer
		{
			/// <summary>
			/// Show text in columns or no.
			/// </summary>
			public bool ShowText
			{
				get { return _showText; }
				set { _showText = value; }
			}

			/// <summary>
			/// Paints headers.
			/// </summary>
			/// <param name="list">The data list owning the header.</param>
			/// <param name="column">The column.</param>
			/// <param name="g">Graphics object.</param>
			/// <param name="r">The header view rectangle.</param>
			/// <param name="data">The header data.</param>
			/// <param name="flags">Rendering flags.</param>
			/// <param name="nativeOffset"> </param>
			public virtual void DrawHeader(DataList list, DataListColumn column, Graphics g, Rectangle r, object data, HeaderContextFlags flags, int nativeOffset)
			{
				ListViewHeader.HeaderState state;
				// A pressed header takes precedence over hover.
				if ((flags & HeaderContextFlags.MouseDown) != 0)
				{
					state = ListViewHeader.HeaderState.Pressed;
				}
				else if ((flags & HeaderContextFlags.MouseOver) != 0)
				{
					state = ListViewHeader.HeaderState.Hover;
				}
				else
				{
					state = ListViewHeader.HeaderState.Normal;
				}

				ListViewHeader.HeaderSort sort;
				// The sort arrow shows only on the current sort column, and only when the list
				// allows sorting.
				if (list.CanSort && column == list.SortColumn)
				{
					sort = (list.SortOrder == SortOrder.Ascending) ? ListViewHeader.HeaderSort.Up : ListViewHeader.HeaderSort.Down;
				}
				else
				{
					sort = ListViewHeader.HeaderSort.None;
				}

				ListViewHeader.PaintHeader(g, r, ShowText, (string) data, state, sort, list.Font, StringAlignment.Near, nativeOffset);
			}

			/// <summary>
			/// Gets the preferred header width.
			/// </summary>
			/// <param name="list">List.</param>
			/// <param name="g">Graphics.</param>
			/// <param name="column">Column data list.</param>
			/// <param name="data">Header data.</param>
			/// <returns>Preferred header width.</returns>
			public int GetPreferredHeaderWidth(DataList list, Graphics g, DataListColumn column, object data)
			{
				return ListViewHeader.GetPreferredHeaderWidth(g, ShowText, (string) data, list.Font, null);
			}

			/// <summary>
			/// Whether the header is redrawn on hover.
			/// </summary>
			public bool HoverRedraw
			{
				// Hover repaints matter only for themed headers, so they are requested only when
				// the application is themed.
				get { return ThemeUtil.IsAppThemed(); }
			}

			private bool _showText = true;
		}

		/// <summary>
		/// Trailing columns renderer class.
		/// </summary>
		public class DefaultTrailingColumnRenderer : IDataListTrailingColumnRenderer
		{
            /// <summary>
            /// Draws header.
            /// </summary>
            /// <param name="list">List.</param>
            /// <param name="g">Graphics.</param>
            /// <param name="region">Rectangle.</param>
            /// <param name="nativeOffset">Offset.</param>
			public void DrawHeader(DataList list, Graphics g, Rectangle region, int nativeOffset)
			{
				// In flat mode the area past the last column is filled with the list background.
				// Otherwise it is drawn as an empty, unsorted header.
				if (_flat)
				{
					using (Brush brush = new SolidBrush(list.BackColor))
					{
						g.FillRectangle(brush, region);
					}
				}
				else
				{
					ListViewHeader.PaintHeader(g, region, false, "", ListViewHeader.HeaderState.Normal, ListViewHeader.HeaderSort.None, list.Font, StringAlignment.Near, nativeOffset);
				}
			}

            /// <summary>
            /// Boolean value representing is flat style rendering or 3D .
            /// </summary>
			public bool Flat
			{
				get { return _flat; }
				set { _flat = value; }
			}

			private bool _flat;
		}

        /// <summary>
        /// Cell renderer class.
        /// </summary>
		public class DefaultCellRenderer : IDataListCellRenderer
		{
			/// <summary>
			/// Public constructor.
			/// </summary>
			public DefaultCellRenderer()
			{
				DataFormatter = new DefaultCellDataFormatter();
			}

			/// <summary>
			/// Paints cells.
			/// </summary>
			/// <param name="list">The data list owning the cell.</param>
			/// <param name="row">The row.</param>
			/// <param name="column">The column.</param>
			/// <param name="g">Graphics object.</param>
			/// <param name="r">The cell view rectangle.</param>
			/// <param name="data">The cell data.</param>
			public virtual void DrawCell(DataList list, DataListRow row, DataListColumn column, Graphics g, Rectangle r, object data)
			{
				Image image = null;
				Icon icon = null;
				bool showImage = false;
				Size imageSize = new Size(0,0);
				if (ImageProvider != null)
				{
					ImageProvider.GetImage(row, data, out image, out icon);
					if ((icon != null) || (image != null))
					{
                        showImage = true;
                        if(image != null)
                        {
                            imageSize = image.Size;
                        }
                        else if(icon != null)
                        {
                            imageSize = icon.Size;
                        }
					}
				}

				var selected = row.Selected;

			    // A renderer-level Font or ForeColor overrides the row formatter's value.
			    // Color.Empty means "use the row formatter".
			    var font = _font != null ? _font : list.RowFormatter.GetFont(row);
				var backColor = list.RowFormatter.GetBackColor(row);
                var foreColor = _foreColor == Color.Empty ? list.RowFormatter.GetForeColor(row) : _foreColor;
				
				// In a hierarchical list, a cell that starts left of the expandable column is
				// treated as full-row selection.
				bool fullRowSelection = (list.IsHierarchical && (r.X < list.ExpandableColumnLeft));
				if (ShowText)
				{
					string text = GetText(row, data);

					var ssf = g.MeasureString(text, font);
					// Text taller than the cell is measured only up to its first line break. That
					// single-line height is then used for vertical centering and the text
					// rectangle's height, so only the first line shows.
					if (ssf.Height > r.Height)
					{
						// try to cut off at the first newline.
						int nlIndex = text.IndexOfAny(new[] {'\r', '\n'});
						if (nlIndex != -1)
						{
							string t1 = text.Substring(0, nlIndex);
							ssf = g.MeasureString(t1, font);
						}
					}

					using (Brush brush = new SolidBrush(((selected) && (!fullRowSelection)) ? foreColor : foreColor))
					{
						// Text starts after the image plus its spacing. Example: ImageSpacing 2, a
						// 16 px image and TextSpacing 3 give r.X + 21. With no image it starts at
						// r.X + 3.
						int X = r.X + (showImage ? ImageSpacing + imageSize.Width + TextSpacing : TextSpacing);

						StringFormat format = new StringFormat();
						switch (TextAlign)
						{
							case CellAlignment.Left:
								format.Alignment = StringAlignment.Near;
								break;
							case CellAlignment.Center:
								format.Alignment = StringAlignment.Center;
								break;
							case CellAlignment.Right:
								format.Alignment = StringAlignment.Far;
								break;
						}
						format.Trimming = StringTrimming;

                        // The width leaves TextSpacing free on the right. The height is the
                        // measured height rounded to the nearest pixel.
                        g.DrawString(text, font, brush, new Rectangle(X, (int)(r.Y + ((r.Height - ssf.Height) / 2)), r.Left + r.Width - X - TextSpacing, (int)((ssf.Height) + 0.5)), format);
					}
				}

				if (showImage)
				{
					if (image != null)
					{
						// The image is drawn unscaled at ImageSpacing from the left edge and
						// centred vertically in the cell.
						g.DrawImageUnscaled(image, r.X + ImageSpacing, r.Y + ((r.Height - image.Height) / 2));
					}
					else if (icon != null)
					{
						g.DrawIcon(icon, r.X + ImageSpacing, r.Y + ((r.Height - icon.Height) / 2));
					}
				}
			}

			/// <summary>
			/// Gets cell text.
			/// </summary>
			/// <param name="row">Row.</param>
			/// <param name="data">Cell data.</param>
			/// <returns>Value representing text.</returns>
			protected virtual string GetText(DataListRow row, object data)
			{
				// With no DisplayMember, the cell value is formatted by DataFormatter. With one,
				// the text comes from that member of the row's data object instead of the cell
				// value.
				if (DisplayMember == null)
				{
					return DataFormatter.FormatData(data);
				}
                return row.DataObject[DisplayMember].ToString();
			}

			/// <summary>
			/// Gets group text.
			/// </summary>
			/// <param name="group">Group data grid.</param>
			/// <param name="groupColumn">Group column.</param>
			/// <param name="data">Group value.</param>
			/// <returns>Representing text.</returns>
			public virtual string GetGroupText(DataListGroup group, DataListColumn groupColumn, object data)
			{
				// Group text is taken from the group's first row, so a group must hold at least
				// one row when it is drawn.
				return GetText(group.Rows[0], data);
			}

			/// <summary>
			/// Gets tool tip text.
			/// </summary>
			/// <param name="row">DataGridRow.</param>
			/// <param name="column">Column data.</param>
			/// <returns>Tooltip.</returns>
			public virtual string GetToolTipText(DataListRow row, DataListColumn column)
			{
				// The tooltip uses ToolTipDataMember when it is set, and otherwise falls back to
				// the cell text.
				return (column.ToolTipDataMember != null) ? row.DataObject[column.ToolTipDataMember].ToString() : GetText(row, column);
			}

			/// <summary>
			/// Gets the text to display.
			/// </summary>
			/// <param name="row">The row.</param>
			/// <param name="column">The column.</param>
			/// <returns>The string to display.</returns>
			public virtual string GetText(DataListRow row, DataListColumn column)
			{
				var data = row.DataObject[column.DataMember];
				return GetText(row, data);
			}

			/// <summary>
			/// Gets cell preffered size. *Measures cell size*
			/// </summary>
			/// <param name="list">Data list.</param>
			/// <param name="row">Represents data list row.</param>
			/// <param name="column">Represents data list column.</param>
			/// <param name="g">Graphics.</param>
			/// <param name="data">Cell data.</param>
			/// <returns>Preffered cell size.</returns>
			public virtual Size GetPreferredCellSize(DataList list, DataListRow row, DataListColumn column, Graphics g, object data)
			{
				int width = 0;
				// The height is at least RowHeight and grows to fit the measured text.
				int height = list.RowHeight;
				Size imageSize = new Size(0, 0);
				if (ImageProvider != null)
				{
					ImageProvider.GetImage(row, data, out Image image, out Icon icon);
					if ((icon != null) || (image != null))
					{
                        if (image != null)
                        {
                            imageSize = image.Size;
                        }
                        else if(icon != null)
                        {
                            imageSize = icon.Size;
                        }
						width += ImageSpacing + imageSize.Width;
					}
				}

				var selected = row.Selected;
			    var font = list.RowFormatter.GetFont(row);
                if (ShowText)
				{
					string text = GetText(row, data);

                    StringFormat format = new StringFormat();
                    format.FormatFlags = StringFormatFlags.NoWrap;

					format.Trimming = StringTrimming;
					switch (TextAlign)
					{
						case CellAlignment.Left:
							format.Alignment = StringAlignment.Near;
							break;
						case CellAlignment.Center:
							format.Alignment = StringAlignment.Center;
							break;
						case CellAlignment.Right:
							format.Alignment = StringAlignment.Far;
							break;
					}

					// NoWrap with a 10000 px limit measures the text on one line. Example: text 50
					// px wide with TextSpacing 3 and no image gives 2*3 + 50 + 1 = 57.
					SizeF size = g.MeasureString(text, font, 10000, format);
					width += 2 * TextSpacing + (int)size.Width + 1;
					height = Math.Max(height, (int)size.Height);
				}

				return new Size(width, height);
			}

			/// <summary>
			/// Fills the cell region with a color.
			/// </summary>
			/// <param name="color">Fill color.</param>
			/// <param name="g">Graphics.</param>
			/// <param name="region">Cell region.</param>
			public void ColorCell(Color color, Graphics g, Rectangle region)
			{
				using (Brush brush = new SolidBrush(color))
				{
					g.FillRectangle(brush, region);
				}
			}

            /// <summary>
            /// Foreground.
            /// </summary>
            public Color ForeColor
            {
                get { return _foreColor; }
                set { _foreColor = value; }
            }

			/// <summary>
			/// Display member.
			/// </summary>
			public String DisplayMember
			{
				get { return _displayMember; }
				set { _displayMember = value; }
			}

			/// <summary>
			/// Data formatter.
			/// </summary>
			public ICellDataFormatter DataFormatter
			{
				get { return _dataFormatter; }
				set { _dataFormatter = value; }
			}

			/// <summary>
			/// Image provider.
			/// </summary>
			public ICellImageProvider ImageProvider
			{
				get { return _imageProvider; }
				set { _imageProvider = value; }
			}

			/// <summary>
			/// Image spacing.
			/// </summary>
			public int ImageSpacing
			{
				get { return _imageSpacing; }
				set { _imageSpacing = value; }
			}

			/// <summary>
			/// Text spacing.
			/// </summary>
			public int TextSpacing
			{
				get { return _textSpacing; }
				set { _textSpacing = value; }
			}

			/// <summary>
			/// Text align.
			/// </summary>
			public CellAlignment TextAlign
			{
				get { return _textAlign; }
				set { _textAlign = value; }
			}

			/// <summary>
			/// String trimming.
			/// </summary>
			public StringTrimming StringTrimming
			{
				get { return _stringTrimming; }
				set { _stringTrimming = value; }
			}

			/// <summary>
			/// Show text.
			/// </summary>
			public bool ShowText
			{
				get { return _showText; }
				set { _showText = value; }
			}


			/// <summary>
			/// Font.
			/// </summary>
			public Font Font
			{
				get { return _font; }
				set { _font = value; }
			}

			private string _displayMember;
			private ICellDataFormatter _dataFormatter;
			private ICellImageProvider _imageProvider;
			private int _imageSpacing = 2;
			private int _textSpacing = 3;
			private bool _showText = true;
			private CellAlignment _textAlign;
			private StringTrimming _stringTrimming = StringTrimming.EllipsisCharacter;
			private Font _font;
            private Color _foreColor = Color.Empty;
        }

        /// <summary>
        /// Group renderer default class.
        /// </summary>
		public class DefaultGroupRenderer : IDataListGroupRenderer
		{
			private static Color NORMAL_BACK = Color.FromArgb(235, 234, 219);
			private static Color NORMAL_LINE1 = Color.FromArgb(226, 222, 205);
			private static Color NORMAL_LINE2 = Color.FromArgb(214, 210, 194);
			private static Color NORMAL_LINE3 = Color.FromArgb(203, 199, 184);

            private IGroupDataFormatter _dataFormatter;
            private int buttonSize = DpiAwareUtil.AdjustHeightForCurrentDpi(12);
            private int buttonSpacing = DpiAwareUtil.AdjustWidthForCurrentDpi(4);
            private int textSpacing = DpiAwareUtil.AdjustWidthForCurrentDpi(3);

			/// <summary>
			/// Public constructor.
			/// </summary>
			public DefaultGroupRenderer()
			{
				DataFormatter = new DefaultGroupDataFormatter();
			}

            /// <summary>
            /// Draws group renderer.
            /// </summary>
            /// <param name="list">Data list.</param>
            /// <param name="group">Grougp data list.</param>
            /// <param name="g">Graphics.</param>
            /// <param name="r">Rectangle.</param>
            /// <param name="pressed">Toggle.</param>
			public virtual void DrawGroup(DataList list, DataListGroup group, Graphics g, Rectangle r, bool pressed)
			{
				if (ThemeUtil.IsAppThemed())
				{
					using (Brush brush = new SolidBrush(NORMAL_BACK))
					{
						g.FillRectangle(brush, r);
					}
					using (Brush brush = new SolidBrush(NORMAL_LINE1))
					{
						using (Pen pen = new Pen(brush))
						{
							// Three one-pixel shading lines are drawn along the bottom of the
							// group header, at the last three pixel rows.
							int y = r.Y + r.Height - 3;
							g.DrawLine(pen, r.X, y, r.X + r.Width - 1, y);
						}
					}
					using (Brush brush = new SolidBrush(NORMAL_LINE2))
					{
						using (Pen pen = new Pen(brush))
						{
							int y = r.Y + r.Height - 2;
							g.DrawLine(pen, r.X, y, r.X + r.Width - 1, y);
						}
					}
					using (Brush brush = new SolidBrush(NORMAL_LINE3))
					{
						using (Pen pen = new Pen(brush))
						{
							int y = r.Y + r.Height - 1;
							g.DrawLine(pen, r.X, y, r.X + r.Width - 1, y);
						}
					}
				}
				else
				{
					ControlPaint.DrawButton(g, r, ButtonState.Normal);
				}

				string text = DataFormatter.FormatData(group);
                var ssf = g.MeasureString(text, list.Font);

				// The button is centred on GroupHeight, not r.Height. It sits 12 px square at 96
				// dpi, scaled with the current DPI.
				Point TL = new Point(r.X + buttonSpacing, r.Y + (list.GroupHeight - buttonSize) / 2);
				Point BR = new Point(TL.X + buttonSize - 1, TL.Y + buttonSize - 1);

				if (ThemeUtil.IsAppThemed())
				{
					// The themed tree glyph is shifted by the body scroll position. State 2 is
					// drawn for an expanded group and 1 for a collapsed one, at a fixed 12 x 12
					// size.
					ThemeUtil.DrawBackground(g, "TREEVIEW", 2, group.Expanded ? 2 : 1, new Rectangle(TL.X + list.Body.AutoScrollPosition.X, TL.Y + list.Body.AutoScrollPosition.Y, 12, 12));
				}
				else
				{
					g.DrawLine(Pens.White, TL.X, TL.Y, TL.X + buttonSize - 2, TL.Y);
					g.DrawLine(Pens.White, TL.X, TL.Y, TL.X, TL.Y + buttonSize - 2);
					g.DrawLine(Pens.Black, TL.X + buttonSize - 1, TL.Y, BR.X, BR.Y);
					g.DrawLine(Pens.Black, TL.X, TL.Y + buttonSize - 1, BR.X, BR.Y);
					using (Brush brush = new SolidBrush(Color.FromArgb(128, 128, 128)))
					{
						using (Pen pen = new Pen(brush))
						{
							g.DrawLines(pen, new[] { new Point(TL.X + buttonSize - 2, TL.Y + 1), new Point(BR.X - 1, BR.Y - 1), new Point(TL.X + 1, TL.Y + buttonSize - 2) });
						}
					}
					using (Brush brush = new SolidBrush(Color.FromArgb(192, 192, 192)))
					{
						g.FillRectangle(brush, TL.X + 1, TL.Y + 1, buttonSize - 3, buttonSize - 3);
					}
					// The horizontal bar of the plus/minus sign is always drawn. The vertical bar
					// is added only when the group is collapsed, which turns the sign into a plus.
					g.DrawLine(Pens.Black, TL.X + (buttonSize - 5) / 2, TL.Y + (buttonSize - 1) / 2, TL.X + (buttonSize - 5) / 2 + 4, TL.Y + (buttonSize - 1) / 2);
					if (!group.Expanded)
					{
						g.DrawLine(Pens.Black, TL.X + (buttonSize - 1) / 2, TL.Y + (buttonSize - 5) / 2, TL.X + (buttonSize - 1) / 2, TL.Y + (buttonSize - 5) / 2 + 4);
					}
				}
                
				using (Brush brush = new SolidBrush(Color.Black))
				{
					// Text starts after the button and both spacings, and is centred on the group
					// rectangle's height.
					g.DrawString(text, list.Font, brush, r.X + buttonSpacing + buttonSize + textSpacing, r.Y + (r.Height - ssf.Height) / 2);
				}
			}

			/// <summary>
			/// Button bounds.
			/// </summary>
			public virtual Rectangle ButtonBounds
			{
				// The bounds are relative to the group header's top-left corner and centred on the
				// DPI-scaled default header height.
				get { return new Rectangle(buttonSpacing, (DpiAwareUtil.AdjustHeightForCurrentDpi(DEFAULT_HEADER_HEIGHT) - buttonSize) / 2, buttonSize, buttonSize); }
			}

			/// <summary>
			/// Data formatter.
			/// </summary>
			public IGroupDataFormatter DataFormatter
			{
				get { return _dataFormatter; }
				set { _dataFormatter = value; }
			}

			/// <summary>
			/// Default data formatter.
			/// </summary>
			public DefaultGroupDataFormatter DefaultDataFormatter
			{
				get { return _dataFormatter as DefaultGroupDataFormatter; }
			}
		}

        /// <summary>
        /// Default cell data formatter.
        /// </summary>
		public class DefaultCellDataFormatter : ICellDataFormatter
		{
            /// <summary>
            /// Formatter.
            /// </summary>
            /// <param name="data">Data source.</param>
            /// <returns>Data source as string.</returns>
			public string FormatData(object data)
			{
				// Null and DBNull both show as empty text.
				if ((data == null) || (data == DBNull.Value))
				{
					return ("");
				}
				return (data.ToString());
			}
		}

        /// <summary>
        /// Default cell data parser.
        /// </summary>
		public class DefaultCellDataParser : ICellDataParser
        {
            /// <summary>
            /// Converts input text to the requested type.
            /// </summary>
            /// <param name="requestedType">Requested type of resource.</param>
            /// <param name="text">Input string.</param>
            /// <returns>Parsed to the requested type.</returns>
            public object ParseInput(Type requestedType, string text)
            {
                // Convert.ChangeType throws when the text does not fit the type. FinishEditing
                // catches that exception and reports it.
                return Convert.ChangeType(text, requestedType);
            }
		}

        /// <summary>
        /// Default group data formatter class.
        /// </summary>
		public class DefaultGroupDataFormatter : IGroupDataFormatter
		{
			private bool _showGroupColumnName = true;

            /// <summary>
            /// Public constructor.
            /// </summary>
			public DefaultGroupDataFormatter()
			{
				ShowGroupCount = true;
			}

            /// <summary>
            /// Boolean value representing show group column data member.
            /// </summary>
			public bool ShowGroupColumnName
			{
				get { return _showGroupColumnName; }
				set { _showGroupColumnName = value; }
			}

            /// <summary>
            /// Boolean value representing show group row count.
            /// </summary>
			public bool ShowGroupCount { get; set; }

            /// <summary>
            /// Formats group data.
            /// </summary>
            /// <param name="group">Group data list.</param>
            /// <returns>Group data as string.</returns>
			public string FormatData(DataListGroup group)
			{
				// Example: a group column named Status, value Open and 3 rows gives "Status: Open
				// (3)". The group value text comes from the group column's cell renderer.
				string groupColumn = (ShowGroupColumnName) ? group.List.GroupColumn.Name + ": " : String.Empty;
				string value = group.List.GroupColumn.CellRenderer.GetGroupText(group, group.List.GroupColumn, group.Value);
				string count = (ShowGroupCount) ? " (" + group.Rows.Count.ToString() + ")" : String.Empty;
				return groupColumn + value + count;
			}
		}
        #endregion

        #region Default classes

        /// <summary>
        /// List row formatter default class. Interface for data row formatter.
        /// </summary>
		public class DefaultRowFormatter : IDataListRowFormatter
		{
            /// <summary>
            /// Public constructor.
            /// </summary>
            /// <param name="list">Assigns data list to DataList object.</param>
			public DefaultRowFormatter(DataList list)
			{
				_list = list;
			}

            /// <summary>
            /// Fetches fore color.
            /// </summary>
            /// <param name="row">Row data list.</param>
            /// <returns>Fore color</returns>
			public virtual Color GetForeColor(DataListRow row)
			{
				return List.ForeColor;
			}

            /// <summary>
            /// Fetches font.
            /// </summary>
            /// <param name="row">Data list row.</param>
            /// <returns>Font.</returns>
			public virtual Font GetFont(DataListRow row)
			{
				return List.Font;
			}

            /// <summary>
            /// Fetches background color.
            /// </summary>
            /// <param name="row">Data list row.</param>
            /// <returns>Background color.</returns>
			public virtual Color GetBackColor(DataListRow row)
			{
				return List.BackColor;
			}

            /// <summary>
            /// Gets list.
            /// </summary>
			protected DataList List
			{
				get { return _list; }
			}

			private DataList _list;
		}

		/// <summary>
		/// Default cell editor class.
		/// </summary>
		public class DefaultCellEditor : IDataListCellEditor
		{
			/// <summary>
			/// Public constructor.
			/// </summary>
			public DefaultCellEditor()
			{
				DataFormatter = new DefaultCellDataFormatter();
				DataParser = new DefaultCellDataParser();
			}

			/// <summary>
			/// Gets cell editor control.
			/// </summary>
			/// <param name="list">List.</param>
			/// <param name="row">Data list row.</param>
			/// <param name="column">Data list column.</param>
			/// <param name="data">Data.</param>
			/// <returns>Cell editor control.</returns>
			public Control GetCellEditorControl(DataList list, DataListRow row, DataListColumn column, object data)
			{
				// One editor instance is reused. Each call retargets it to the new list, row and
				// column, and reuses the same text box.
				_list = list;
				_row = row;
				_column = column;

				if (_editorControl == null)
				{
					_editorControl = new DataListTextBox();
				}

				SetValue(data);

				return _editorControl;
			}

            /// <summary>
            /// Interface for custom cell data formatter classes.
            /// </summary>
			public ICellDataFormatter DataFormatter
			{
				get { return _dataFormatter; }
				set { _dataFormatter = value; }
			}

			/// <summary>
			/// Interface for custom cell data parser classes.
			/// </summary>
			public ICellDataParser DataParser
			{
				get { return _dataParser; }
				set { _dataParser = value; }
			}

            /// <summary>
            /// Saves data.
            /// </summary>
            public event DataListSaveDataEventHandler SaveData;

            /// <summary>
            /// Gets the data list.
            /// </summary>
            protected DataList List
			{
				get { return _list; }
			}

            /// <summary>
            /// Gets the data list row.
            /// </summary>
			protected DataListRow Row
			{
				get { return _row; }
			}

            /// <summary>
            /// Gets the data list column.
            /// </summary>
			protected DataListColumn Column
			{
				get { return _column; }
			}

            /// <summary>
            /// Finishes editing.
            /// </summary>
            /// <returns>True if the input was parsed; otherwise shows the error and returns false.</returns>
			public virtual bool FinishEditing()
			{
				try
				{
					// The parsed value is kept for GetValue only when parsing succeeds. On failure
					// the error is shown over the list's form, the previous _result is kept, and
					// false is returned.
					_result = _dataParser.ParseInput(_column.DataType, _editorControl.Text);
					return true;
				}
				catch (Exception e)
				{
                    GlobalServices.MessageService.ShowError(e.Message);
                    return false;
				}
			}

            /// <summary>
            /// Gets value.
            /// </summary>
            /// <returns>Returns result.</returns>
			public object GetValue()
			{
				return _result;
			}

            /// <summary>
            /// Sets value.
            /// </summary>
            /// <param name="data">Data source.</param>
			public void SetValue(object data)
			{
				// The editor copies the row's font and colours so that it matches the cell it
				// covers.
				_editorControl.Font = _list.RowFormatter.GetFont(_row);
				_editorControl.BackColor = _list.RowFormatter.GetBackColor(_row);
				_editorControl.ForeColor = _list.RowFormatter.GetForeColor(_row);
				_editorControl.Text = DataFormatter.FormatData(data);
			}

            /// <summary>
            /// Cancels editing.
            /// </summary>
			public void CancelEditing()
			{
			}

			private class DataListTextBox : TextBox
			{
				public DataListTextBox()
				{
					BorderStyle = BorderStyle.None;
					Margin = new Padding(5,0,0,0);
				}

                /// <summary>
                /// Treats the Enter key as an input key.
                /// </summary>
                /// <param name="keyData">Key data.</param>
                /// <returns>True if the key is an input key.</returns>
				protected override bool IsInputKey(Keys keyData)
				{
					// Enter is treated as an input key so that the text box receives it instead of
					// the form using it, for example for an accept button.
					if ((keyData == Keys.Return) || (keyData == Keys.Enter))
					{
						return true;
					}
					return (base.IsInputKey(keyData));
				}
			}

            private ICellDataFormatter _dataFormatter;
            private ICellDataParser _dataParser;
            private DataListTextBox _editorControl;
            private DataList _list;
            private DataListRow _row;
            private DataListColumn _column;
            private object _result;
        }
    
        /// <summary>
        /// Default row filter class.
        /// </summary>
		public class DefaultRowFilter : IDataListRowFilter
		{
			/// <summary>
			/// Public constructor.
			/// </summary>
			/// <param name="list">Data list.</param>
			public DefaultRowFilter(DataList list)
			{
				_list = list;
			}

			// nop filter
            /// <summary>
            /// Checks filter.
            /// </summary>
            /// <param name="row">Data list row.</param>
            /// <returns>Check data.</returns>
			public bool Check(DataListRow row)
			{
				return false;
			}

			private DataList _list;
		}
		#endregion
	}
}
