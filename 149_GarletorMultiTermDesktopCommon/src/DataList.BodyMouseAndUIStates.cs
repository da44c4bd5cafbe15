// ===========================================================================
//  DataList.cs - DataList and related classes.
// ===========================================================================

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Text;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Garletor.MultiTerm.Desktop.Platform;
using log4net;

using Garletor.MultiTerm.Desktop.Common;

namespace Garletor.MultiTerm.Desktop.Common
{
	//---------------------------------------------------------------------------
	// DataList
	//---------------------------------------------------------------------------

	/// <summary>
	/// A control for displaying a <see cref="DataTable"/>, based on a <see cref="UserControl"/>.
	/// </summary>
	public partial class DataList : UserControl
	{
		delegate void BindingList_ListChangedDelegate( ListChangedEventArgs e );

		/// <summary>
		/// Evaluates whether a row matches a filter condition.
		/// </summary>
		public interface IRowFilterDataEvaluator
		{
			bool Evaluate(DataListRow row, string op, string filterValueString, bool not);
		}

		//---------------------------------------------------------------------------
		#region Body control

		/// <summary>
		/// The control displaying the rows of the list.
		/// </summary>
		public partial class BodyControl : UserControl
		{
			private static Color SORTCOLUMN_COLOR = Color.FromArgb(247, 247, 247);

			protected override void OnMouseMove(MouseEventArgs e)
			{
				base.OnMouseMove(e);

				// While a header column is being resized, the body only draws the resize line and
				// skips starting a drag.
				if (List._headerControl._resizedColumnIndex != -1)
				{
					this.Cursor = Cursors.VSplit;
					DrawColumnResizingLine(e.X - this.AutoScrollPosition.X);
				}
				else if (e.Button == MouseButtons.Left && !_isDragging && _mouseDown)
				{
					// A drag starts only after the pointer moves more than 5 pixels on either axis
					// from the press point, so small jitter during a click does not start one.
					if (Math.Abs(e.X - _mouseDownPoint.X) > 5 || Math.Abs(e.Y - _mouseDownPoint.Y) > 5)
					{
						// Clearing the pending single selection keeps the mouse-up from collapsing
						// the selection to one row after a drag.
						_singleSelectionRow = null;
						_isDragging = true;
						List.OnRowsDragged();
						// The drag flag is only true for the span of the drag callback, which
						// blocks a nested drag start from another mouse move.
						_isDragging = false;
					}
				}

				DataListRow row = GetObjectAtPoint(e.X, e.Y) as DataListRow;

				if (row == null)
				{
					List._toolTip.SetToolTip(this, "");
					List._currentToolTipRow = null;
					List._currentToolTipColumn = null;
					return;
				}

				int columnIndex = GetColumnAtPoint(e.X, e.Y);

				if (columnIndex == -1)
				{
					List._toolTip.SetToolTip(this, "");
					List._currentToolTipRow = null;
					List._currentToolTipColumn = null;
					return;
				}

				DataListColumn column = List.Columns[columnIndex];

				// The tooltip is only set again when the pointer enters a different cell, which
				// saves a text measurement on every move within one cell.
				if (List._currentToolTipColumn == column && List._currentToolTipRow == row)
					return;

				List._currentToolTipRow = row;
				List._currentToolTipColumn = column;

				using (Graphics g = this.CreateGraphics())
				{
					Size preferredSize = column.CellRenderer.GetPreferredCellSize(List, row, column, g, row.DataObject[column.DataMember]);

					// The tooltip shows only when the cell text is cut off in width or height,
					// unless the column always shows it.
					if (column.AlwaysShowToolTip || preferredSize.Width > column.Width || preferredSize.Height > List.RowHeight)
						List._toolTip.SetToolTip(this, WrapToolTipText(column.CellRenderer.GetToolTipText(row, column)));
					else
						List._toolTip.SetToolTip(this, "");
				}
			}

			/// <summary>
			/// Breaks lines longer than 100 characters at the next whitespace and replaces tabs with spaces.
			/// </summary>
			private static string WrapToolTipText(string text)
			{
				StringBuilder wrapped = new StringBuilder();
				int lineStart = 0;
				int pos = 0;

				while (pos < text.Length)
				{
					char c = text[pos];

					// A run of line breaks is copied as it is and restarts the line length count.
					if (c == '\n' || c == '\r')
					{
						while (pos < text.Length && (text[pos] == '\n' || text[pos] == '\r'))
							wrapped.Append(text[pos++]);

						lineStart = pos;
					}
					else if (pos - lineStart >= 100 && (c == ' ' || c == '\t'))
					{
						// The whole whitespace run becomes spaces before the break, so the next
						// line never starts with blanks.
						while (pos < text.Length && (text[pos] == ' ' || text[pos] == '\t'))
						{
							wrapped.Append(' ');
							pos++;
						}

						wrapped.Append("\r\n");
						lineStart = pos;
					}
					else if (c == '\t')
					{
						wrapped.Append(' ');
						pos++;
					}
					else
						wrapped.Append(text[pos++]);
				}

				return wrapped.ToString();
			}

			private int GetColumnAtPoint(int x, int y)
			{
				// The point is moved into content coordinates; AutoScrollPosition is negative or
				// zero when scrolled.
				int pointX = x - this.AutoScrollPosition.X;
				int right = 0;
				int index = 0;

				foreach (DataListColumn column in List.Columns)
				{
					if (column.Visible)
					{
						right += column.Width;

						// Both bounds are strict, so a point exactly on a column border matches no
						// column and gives -1.
						if (right - column.Width < pointX && pointX < right)
							return index;
					}

					// The index counts hidden columns too, so it stays a position in List.Columns.
					index++;
				}

				return -1;
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				base.OnMouseUp(e);

				if (e.Button == MouseButtons.None)
					_mouseDown = false;

				// A click on an already selected row within a multi-selection reduces it to that
				// row only on release, unless a drag cleared it.
				if (_singleSelectionRow != null)
				{
					// If BeginUpdate returns false, the selection is left unchanged.
					if (List.SelectedRows.BeginUpdate())
					{
						List.SelectedRows.Clear();
						_singleSelectionRow.Selected = true;
						List.SelectedRows.EndUpdate(true);
					}

					_singleSelectionRow = null;
				}

				if (List.IsEditing)
				{
					// During editing, the click is passed on to the editor child under the
					// pointer.
					Control child = this.GetChildAtPoint(this.PointToClient(Control.MousePosition));

					if (child != null)
						SendClick(child, child.PointToClient(Control.MousePosition));
				}
			}

			/// <summary>
			/// Sends a left mouse click to the given control at the given location.
			/// </summary>
			public static void SendClick(Control receiver, Point location)
			{
				// lParam packs the client point with y in the high word and x in the low word,
				// e.g. (12, 30) gives 30 * 65536 + 12 = 1966092.
				WindowsAPI.SendMessage(receiver.Handle, Msg.WM_LBUTTONDOWN, 0, location.Y * 65536 + location.X);
				WindowsAPI.SendMessage(receiver.Handle, Msg.WM_LBUTTONUP, 0, location.Y * 65536 + location.X);
			}

			protected override void OnMouseLeave(EventArgs e)
			{
				base.OnMouseLeave(e);

				_mouseDown = false;
				List._toolTip.RemoveAll();
			}

			protected override void OnClick(EventArgs e)
			{
				base.OnClick(e);

				if (!List.IsEditing && this.EditAction == EditAction.Click && List.SelectedRows.Count == 1)
					StartEditing(List.SelectedRows[0].ViewIndex);
			}

			protected override void OnDoubleClick(EventArgs e)
			{
				base.OnDoubleClick(e);

				bool editingStarted = false;

				if (this.EditAction == EditAction.DoubleClick)
				{
					// The press point is used rather than the current pointer, so the row hit by
					// the first click is the one edited.
					DataListRow row = GetObjectAtPoint(_mouseDownPoint.X, _mouseDownPoint.Y) as DataListRow;

					if (row != null)
						editingStarted = StartEditing(row.ViewIndex);
				}

				// If no editing starts, the double click falls back to the list's default action.
				if (!editingStarted)
					List.OnDefaultAction(e);
			}

			protected virtual void ChangeSelection(int rowIndex, bool toggle, bool extend)
			{
			}

			private int GetFirstVisibleRow()
			{
				DataListRow row = GetObjectAtPoint(1, VisibleRectangle.Y) as DataListRow;

				if (row != null)
					return row.ViewIndex;

				return -1;
			}

			private int GetLastVisibleRow()
			{
				DataListRow row = GetObjectAtPoint(1, VisibleRectangle.Y + VisibleRectangle.Height - 1) as DataListRow;

				if (row != null)
					return row.ViewIndex;

				return List.Rows.Count - 1;
			}

			private int GetFirstVisibleRowRealIndex(ref int top)
			{
				return GetRealRowIndexAtPoint(1, VisibleRectangle.Y, ref top, 0, 0);
			}

			private int GetLastVisibleRowRealIndex(int firstVisibleRowIndex, ref int top)
			{
				return GetRealRowIndexAtPoint(1, VisibleRectangle.Y + VisibleRectangle.Height - 1, ref top, firstVisibleRowIndex, List.Rows.Count - 1);
			}

			private int GetRealRowIndexAtPoint(int x, int y, ref int top, int firstVisibleRowIndex, int defaultIndex)
			{
				int rowHeight = List.RowHeight;
				int bottom = top;
				int rowCount = _list.Rows.Count;

				// Hidden rows add no height, so they are never returned unless they come before
				// the first visible row at that height.
				for (int index = firstVisibleRowIndex; index < rowCount; index++)
				{
					// On return, top holds the top of the found row, counted from the starting
					// value passed in.
					top = bottom;

					if (_list.Rows[index].Visible)
						bottom += rowHeight;

					if (y < bottom)
						return index;
				}

				// With no visible rows -1 is returned; otherwise a point below the last row gives
				// the default index.
				if (!List.HasVisibleRows)
					return -1;

				return defaultIndex;
			}

			internal bool IsRowVisible(int row)
			{
				return GetFirstVisibleRow() <= row && row <= GetLastVisibleRow();
			}

			private object GetObjectAtPoint(int x, int y)
			{
				// Y is turned into content coordinates so the hit test ignores scrolling.
				int pointY = y - this.AutoScrollPosition.Y;

				if (List.GroupColumn == null)
				{
					int bottom = 0;

					foreach (DataListRow row in _list.Rows)
					{
						if (row.Visible)
							bottom += List.RowHeight;

						if (pointY < bottom)
							return row;
					}

					return null;
				}

				int top = 0;
				int rowIndex = 0;

				foreach (DataListGroup group in List.Groups)
				{
					// Each group takes a header band of GroupHeight before its rows, even when
					// collapsed.
					top += List.GroupHeight;

					int visibleRowCount = group.VisibleRows.Count;

					if (top + visibleRowCount * List.RowHeight > pointY)
					{
						// A point above the group's rows is on the group header, so the group
						// itself is returned.
						if (top > pointY)
							return group;

						// The row is found by view index from the row offset; e.g. RowHeight 20
						// and 45 pixels below the header gives offset 2. A collapsed group's point
						// falls through to later groups.
						if (group.Expanded)
							return List.GetRowAtViewIndex(rowIndex + (pointY - top) / List.RowHeight);
					}

					// rowIndex counts visible rows of collapsed groups too, so view indexes stay
					// global.
					rowIndex += visibleRowCount;

					if (group.Expanded)
						top += visibleRowCount * List.RowHeight;
				}

				return null;
			}

			internal void DrawColumnResizingLine(int left)
			{
				using (Graphics g = this.CreateGraphics())
				{
					g.TranslateTransform(this.AutoScrollPosition.X, this.AutoScrollPosition.Y);

					int height = GetRequiredSize().Height;
					Rectangle lineRectangle = new Rectangle(left - 1 + this.AutoScrollPosition.X, 0, 2, height);

					// Only the part of the old line not covered by the new one is invalidated,
					// which limits flicker while dragging.
					if (_columnResizingLineRectangle != Rectangle.Empty)
					{
						using (Region region = new Region(_columnResizingLineRectangle))
						{
							region.Exclude(lineRectangle);
							this.Invalidate(region);
						}
					}

					_columnResizingLineRectangle = lineRectangle;

					using (Brush brush = new SolidBrush(Color.Black))
					using (Pen pen = new Pen(brush, 2f))
					{
						g.DrawLine(pen, left, 0, left, height);
					}
				}
			}

			internal void DrawInsertColumnMarker(int insertPos)
			{
				using (Graphics g = this.CreateGraphics())
				{
					if (_lastInsertPos != insertPos)
						this.Invalidate(_insertMarkerRectangle);

					int markerLeft;

					// -1 puts the marker at the left edge and Columns.Count at the end of all
					// columns.
					if (insertPos == -1)
						markerLeft = 0;
					else if (insertPos == List.Columns.Count)
						markerLeft = GetRequiredWidth();
					else
						markerLeft = List.GetColumnLeft(insertPos);

					markerLeft += this.AutoScrollPosition.X;

					// The marker image is drawn 5 pixels left of the insert position so it sits
					// centered on the border.
					g.DrawImageUnscaled(List._imageList.Images[2], markerLeft - 5, 0);

					// The rectangle is kept so the old marker can be erased when the position
					// changes.
					_insertMarkerRectangle = new Rectangle(markerLeft - 5, 0, 16, 16);
					_lastInsertPos = insertPos;
				}
			}

			private DataListRow GetLastRowInView()
			{
				for (int index = List.Rows.Count - 1; index >= 0; index--)
				{
					if (List.Rows[index].Visible)
						return List.Rows[index];
				}

				return null;
			}

			private DataListColumn GetLastVisibleColumn()
			{
				DataListColumn lastVisible = null;

				foreach (DataListColumn column in List.Columns)
				{
					if (column.Visible)
						lastVisible = column;
				}

				return lastVisible;
			}
		}

		#endregion

		//---------------------------------------------------------------------------
		#region Classes

		/// <summary>
		/// Contains functions for saving/restoring the UI state into a specific string.
		/// </summary>
		[DataContract, KnownType( typeof (UIState) ), KnownType( typeof (UIState.ColumnState) ), KnownType( typeof (UIState.ColumnStateCollection) )]
		public class UIStateCollection
		{

			List<UIState> _uiStates = new List<UIState>();

			/// <summary>
			/// Creates the instance of this class.
			/// </summary>
			public UIStateCollection() {}

			[DataMember]
			public String ActiveStateId
			{
				get { return _activeStateId; }
				set { _activeStateId = value; }
			}
			String _activeStateId;

			[DataMember]
			public bool ShowFilterControl
			{
				get { return _showFilterControl; }
				set { _showFilterControl = value; }
			}
			bool _showFilterControl;

			[DataMember]
			public List<UIState> UIStates
			{
				get { return _uiStates; }
				set { _uiStates = value; }
			}

			/// <summary>
			/// The state with the given id or null if there is no such state.v
			/// </summary>
			public UIState this[String id]
			{
				get
				{
					int index = FindStateIndex(id);

					if (index == -1)
						return null;

					return _uiStates[index];
				}
			}

			/// <summary>
			/// Restores the active state.
			/// </summary>
			public void RestoreActiveState(DataList list)
			{
				bool idFound = false;

				// A missing or unknown active id falls back to the first state; with no states,
				// only the filter control setting is applied.
				foreach (UIState uiState in this.UIStates)
					if (uiState.Id == _activeStateId)
					{
						uiState.Restore(list);
						idFound = true;
						break;
					}

				if (!idFound && UIStates.Count > 0)
					UIStates[0].Restore(list);
				
				list.ShowFilterControl = this.ShowFilterControl;
			}

			/// <summary>
			/// Returns the currently selected state object.
			/// </summary>
			/// <returns></returns>
			public UIState GetActiveStateObject()
			{
				foreach (UIState uIState in UIStates)
				{
					if (uIState.Id == _activeStateId)
						return uIState;
				}

				return null;
			}

			/// <summary>
			/// Sets the active state to the one with the given id.
			/// </summary>
			public void SetActiveState(DataList list, String activeStateId)
			{
				SetActiveState(list, activeStateId, true);
			}

			/// <summary>
			/// Sets the active state to the one with the given id.
			/// </summary>
			public void SetActiveState(DataList list, String activeStateId, bool updateActiveState)
			{
				// The current layout is first saved into the old active state, so switching does
				// not lose changes.
				if (updateActiveState)
					UpdateActiveState(list);

				int index = FindStateIndex(activeStateId);

				// An unknown id restores the first state but leaves the active id unchanged.
				if (index == -1)
				{
					if (UIStates.Count > 0)
						UIStates[0].Restore(list);
				}
				else
				{
					_activeStateId = activeStateId;
					UIStates[index].Restore(list);
				}
			}

			/// <summary>
			/// Updates the active state with the list's current UI state.
			/// </summary>
			public void UpdateActiveState(DataList list)
			{
				if (_activeStateId != null)
				{
					int index = FindStateIndex(_activeStateId);

					if (index != -1)
						UIStates[index] = new UIState(list, UIStates[index].Id, UIStates[index].Name);
				}
			}


			//---------------------------------------------------------------------------
			private int FindStateIndex(String id)
			{
				int index = 0;

				foreach (UIState uiState in this.UIStates)
				{
					if (uiState.Id == id)
						return index;

					index++;
				}

				return -1;
			}

			/// <summary>
			/// Adds the specified UI State and sets it as the acive state if there was no active state earlier.
			/// </summary>
			public void Add(UIState uiState)
			{
				this.UIStates.Add( uiState );

				// Only the first added state becomes active automatically.
				if (_activeStateId == null)
					_activeStateId = uiState.Id;
			}

		}


		//---------------------------------------------------------------------------
		/// <summary>
		/// Stores a UI State of a data list.
		/// </summary>
		[DataContract, KnownType( typeof (ColumnState) ),KnownType( typeof (ColumnStateCollection) )]
		public class UIState
		{
			//---------------------------------------------------------------------------
			/// <summary>
			/// Stores the state of a DataList column.
			/// </summary>
			[DataContract]
			public class ColumnState 
			{
				string _dataMember;
				int _width;
				bool _visible;

				/// <summary>
				/// Creates the instance of this class.
				/// <remarks>This is necessary for the XML Serializer.</remarks>
				/// </summary>
				public ColumnState()
				{
				}

				/// <summary>
				/// Create the instance of this class from a DataListColumn.
				/// </summary>
				public ColumnState(DataListColumn c)
				{
					this.DataMember = c.DataMember;
					this.Width = c.Width;
					this.Visible = c.Visible;
				}

				/// <summary>
				/// Constructor.
				/// </summary>
				public ColumnState(string dataMember, int width, bool visible)
				{
					this.DataMember = dataMember;
					this.Width = width;
					this.Visible = visible;
				}

				/// <summary>
				/// The data member of the column. The data member is the name of the corresponding property of the data source
				/// that contains the column's data. data member is used in UIState objects to describe a column so that they can 
				/// be connected back to DataListColumn objects after the UIState has been loaded. <b>Read/write.</b>
				/// </summary>
				[DataMember]		
				public String DataMember
				{
					get {return _dataMember;}
					set {_dataMember = value;}
				}

				/// <summary>
				/// Width of the column. <b>Read/write.</b>
				/// </summary>
				[DataMember]
				public int Width
				{
					get {return _width;}
					set {_width = value;}
				}

				/// <summary>
				/// Determines whether the column is visible. <b>Read/write.</b>
				/// </summary>
				[DataMember]
				public bool Visible
				{
					get {return _visible;}
					set {_visible = value;}
				}
			}


			//---------------------------------------------------------------------------
			/// <summary>
			/// Stores the ColumnState objects of the DataList.
			/// </summary>
			[KnownType( typeof (ColumnState) )]
			public class ColumnStateCollection : CollectionBase 
			{
				/// <summary>
				/// Construcor.
				/// </summary>
				public ColumnStateCollection() {}

				/// <summary>
				/// Adds the given columnState to the ColumnStateCollection.
				/// </summary>
				/// <param name="o">The column state to be added to the column state collection.</param>
				public void Add(object o) 
				{
					this.InnerList.Add(o);
				}

				/// <summary>
				/// column state at given index. <b>Read/write.</b>
				/// </summary>
				/// <param name="index">column's index in the ColumnStateCollection.</param> 
				public object this[int index] 
				{
					get 
					{
						return this.InnerList[index];
					}

					set 
					{
						this.InnerList[index] = value;
					}
				}
			}


			//---------------------------------------------------------------------------
			/// <summary>
			/// Creates a UIState object, which is used for creating the UI state markup, with the default column state values,
			/// sorting and grouping values.
			/// <remarks>This constructor is necessary for XML serialization.</remarks>
			/// </summary>
			public UIState()
			{
				// The collection is created here so a state made without a list still has an empty
				// column set.
				this._columns = new ColumnStateCollection();
			}

			/// <summary>
			/// Creates a UIState object from the given DataList.
			/// </summary>
			/// <param name="list">DataList instance which will be used as the basis for creating the UIState.</param>
			/// <param name="id">A unique id for the UIState.</param>
			/// <param name="name">Name of the UIState.</param>
			public UIState(DataList list, String id, String name)
			{
				this.Init(list);

				this._id = id;
				this._name = name;
			}

			/// <summary>
			/// Creates a UIState object from the given columns, with all columns visible.
			/// </summary>
			/// <param name="id">Id of the UI state.</param>
			/// <param name="name">Name of the UI state.</param>
			/// <param name="columns">UI state columns.</param>
			/// <param name="sortColumn">Column according to which the rows of the DataList will be sorted.</param>
			/// <param name="groupColumn">Column according to which the rows of the DataList will be grouped.</param>
			public UIState(String id, String name, DataListColumn[] columns, DataListColumn sortColumn, DataListColumn groupColumn)
			{
				this._id = id;
				this._name = name;

				this.SortColumnDataMember = ( sortColumn != null ? sortColumn.DataMember : null );
				this.GroupColumnDataMember = ( groupColumn != null ? groupColumn.DataMember : null );

				this._columns = new ColumnStateCollection();

				// This constructor ignores each column's own visibility and marks all visible, and
				// leaves the sort order at its default.
				foreach (DataListColumn c in columns)
					this._columns.Add( new ColumnState( c.DataMember, c.Width, true ) );
			}

			/// <summary>
			/// Collection of ColumnState objects in the UIState.
			/// </summary>
			[DataMember]
			public ColumnStateCollection Columns
			{
				get { return this._columns; }
				set { _columns = value; }
			}
			ColumnStateCollection _columns;

			/// <summary>
			/// The sort order of the list. <b>Read/write.</b>
			/// </summary>
			[DataMember]
			public SortOrder SortOrder
			{
				get { return this._sortOrder; }
				set { this._sortOrder = value; }
			}
			SortOrder _sortOrder;

			/// <summary>
			/// Data member of the column used for sorting rows in the list. <b>Read/write.</b>
			/// </summary>
			[DataMember]
			public String SortColumnDataMember
			{
				get { return this._sortColumnDataMember; }
				set { this._sortColumnDataMember = value; }
			}
			String _sortColumnDataMember;

			/// <summary>
			/// Data member of the column used for grouping rows in the list. <b>Read/write.</b>
			/// </summary>
			[DataMember]
			public String GroupColumnDataMember
			{
				get { return _groupColumnDataMember; }
				set { _groupColumnDataMember = value; }
			}
			String _groupColumnDataMember;

			/// <summary>
			/// Row filter used in the list. <b>Read/write.</b>
			/// </summary>
			[DataMember]
			public String Filter
			{
				get { return _filter; }
				set { _filter = value; }
			}
			String _filter;

			/// <summary>
			/// Name of the UI state. <b>Read/write.</b>
			/// </summary>
			[DataMember]
			public String Name
			{
				get { return _name; }
				set { _name = value; }
			}
			String _name;

			/// <summary>
			/// Unique identifier of the UI state. <b>Read/write.</b>
			/// </summary>
			[DataMember]
			public String Id
			{
				get { return _id; }
				set { _id = value; }
			}

			String _id;

			/// <summary>
			/// Restores the state of the given DataList.
			/// </summary>
			public void Restore(DataList list)
			{
				// The list is told before BeginUpdate, so its handler sees the layout before the
				// restore.
				list.OnRestoringState(this);

				list.BeginUpdate();

				int newIndex = 0;
				// Columns are moved in saved order to the front; saved columns missing from the
				// list are skipped without taking a position.
				foreach (ColumnState columnState in this.Columns)
				{
					int index = FindColumnIndexByDataMember(list, columnState.DataMember);

					if (index != -1)
					{
						DataListColumn column = list.Columns[index];

						column.Visible = columnState.Visible;
						column.Width = columnState.Width;

						// Moving only when the index differs avoids extra change notices.
						if (index != newIndex)
							list.Columns.Move( index, newIndex );

						newIndex++;
					}
				}

				// Hide the unneeded columns
				foreach (DataListColumn column in list.Columns)
				{
					int index = FindColumnStateIndexByDataMember( column.DataMember );

					if (index == -1)
						column.Visible = false;
				}

				list.SortOrder = this.SortOrder;

				// A missing or null data member gives -1, which clears sorting; grouping works the
				// same way.
				int sortColumnIndex = FindColumnIndexByDataMember(list, this.SortColumnDataMember);
				list.SortColumn = (sortColumnIndex != -1 ? list.Columns[sortColumnIndex] : null);

				int groupColumnIndex = FindColumnIndexByDataMember(list, this.GroupColumnDataMember);
				list.GroupColumn = (groupColumnIndex != -1 ? list.Columns[groupColumnIndex] : null);

				list.EndUpdate();
			}

			/// <summary>
			/// Returns the name of the UIState object.
			/// </summary>
			public override String ToString()
			{
				return this.Name;
			}


			/// <summary>
			/// Initializes the UI state values to those of the DataList object.
			/// </summary>
			void Init(DataList list)
			{
				this.SortOrder = list.SortOrder;

				this.SortColumnDataMember = ( list.SortColumn != null ? list.SortColumn.DataMember : null );
				this.GroupColumnDataMember = ( list.GroupColumn != null ? list.GroupColumn.DataMember : null );

				this._columns = new ColumnStateCollection();

				foreach (DataListColumn c in list.Columns)
					this._columns.Add( new ColumnState(c) );
			}

			/// <summary>
			/// Returns the index of a column in the list which has the specified data member.
			/// </summary>
			int FindColumnIndexByDataMember(DataList list, String dataMember)
			{
				int index = 0;

				foreach (DataListColumn column in list.Columns)
				{
					if (column.DataMember == dataMember)
						return index;

					index++;
				}

				return -1;
			}

			/// <summary>
			/// Returns the index of a column in the list which has the specified data member.
			/// </summary>
			int FindColumnStateIndexByDataMember( String dataMember )
			{
				int index = 0;

				foreach (ColumnState column in this.Columns)
				{
					if (column.DataMember == dataMember)
						return index;

					index++;
				}

				return -1;
			}


		}
		#endregion

	}
}
