// Stand-in for the event arguments and handlers of Infragistics' Infragistics.Win.UltraWinGrid.
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
	public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
	public delegate void InitializeTemplateAddRowEventHandler(object sender, InitializeTemplateAddRowEventArgs e);
	public delegate void CellEventHandler(object sender, CellEventArgs e);
	public delegate void ClickCellEventHandler(object sender, ClickCellEventArgs e);
	public delegate void DoubleClickCellEventHandler(object sender, DoubleClickCellEventArgs e);
	public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);
	public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);
	public delegate void AfterColPosChangedEventHandler(object sender, AfterColPosChangedEventArgs e);
	public delegate void ColScrollRegionEventHandler(object sender, ColScrollRegionEventArgs e);
	public delegate void RowScrollRegionEventHandler(object sender, RowScrollRegionEventArgs e);
	public delegate void RowEventHandler(object sender, RowEventArgs e);

	public class InitializeLayoutEventArgs : EventArgs
	{
		public InitializeLayoutEventArgs(UltraGridLayout layout)
		{
			Layout = layout;
		}

		public UltraGridLayout Layout { get; }
	}

	public class InitializeRowEventArgs : EventArgs
	{
		public InitializeRowEventArgs(UltraGridRow row, bool reInitialize)
		{
			Row = row;
			ReInitialize = reInitialize;
		}

		public UltraGridRow Row { get; }

		public bool ReInitialize { get; }
	}

	public class InitializeTemplateAddRowEventArgs : EventArgs
	{
		public InitializeTemplateAddRowEventArgs(UltraGridRow templateAddRow)
		{
			TemplateAddRow = templateAddRow;
		}

		public UltraGridRow TemplateAddRow { get; }
	}

	public class CellEventArgs : EventArgs
	{
		public CellEventArgs(UltraGridCell cell)
		{
			Cell = cell;
		}

		public UltraGridCell Cell { get; }
	}

	public class ClickCellEventArgs : CellEventArgs
	{
		public ClickCellEventArgs(UltraGridCell cell) : base(cell)
		{
		}
	}

	public class DoubleClickCellEventArgs : CellEventArgs
	{
		public DoubleClickCellEventArgs(UltraGridCell cell) : base(cell)
		{
		}
	}

	public class RowEventArgs : EventArgs
	{
		public RowEventArgs(UltraGridRow row)
		{
			Row = row;
		}

		public UltraGridRow Row { get; }
	}

	public class DoubleClickRowEventArgs : RowEventArgs
	{
		public DoubleClickRowEventArgs(UltraGridRow row) : base(row)
		{
		}
	}

	public class AfterSelectChangeEventArgs : EventArgs
	{
		public AfterSelectChangeEventArgs(Type type)
		{
			Type = type;
		}

		/// <summary>The kind of object whose selection changed (rows, cells or columns).</summary>
		public Type Type { get; }
	}

	/// <summary>
	/// In this stub these arguments carry only the moved headers; the Infragistics arguments also
	/// report through PosChanged whether columns were moved, sized, swapped or hidden.
	/// </summary>
	public class AfterColPosChangedEventArgs : EventArgs
	{
		public AfterColPosChangedEventArgs(ColumnHeader[] columnHeaders)
		{
			ColumnHeaders = columnHeaders;
		}

		public ColumnHeader[] ColumnHeaders { get; }
	}

	public class ColScrollRegionEventArgs : EventArgs
	{
		public ColScrollRegionEventArgs(ColScrollRegion colScrollRegion)
		{
			ColScrollRegion = colScrollRegion;
		}

		public ColScrollRegion ColScrollRegion { get; }
	}

	public class RowScrollRegionEventArgs : EventArgs
	{
		public RowScrollRegionEventArgs(RowScrollRegion rowScrollRegion)
		{
			RowScrollRegion = rowScrollRegion;
		}

		public RowScrollRegion RowScrollRegion { get; }
	}
}
