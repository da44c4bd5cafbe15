// Stand-in for the enumerations of Infragistics' Infragistics.Win.UltraWinGrid.
using System;

namespace Infragistics.Win.UltraWinGrid
{
	public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }

	public enum AllowAddNew { Default, No, Yes, FixedAddRowOnTop, TemplateOnBottom }

	public enum AllowColMoving { Default, NotAllowed, WithinBand }

	public enum AllowColSwapping { Default, NotAllowed, WithinBand }

	public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }

	public enum ButtonDisplayStyle { Default, Always, OnMouseEnter }

	public enum CellClickAction { Default, Edit, EditAndSelectText, RowSelect }

	public enum CellDisplayStyle { Default, FormattedText, FullEditorDisplay }

	public enum ColumnAutoSizeMode { Default, None, AllRowsInBand }

	public enum ColumnStyle { Default, Edit, Button, DropDownList, FormattedText, IntegerNonNegative }

	public enum EditAreaDisplayStyle { Default, DisplayText }

	public enum FixedRowSortOrder { Default, Sorted }

	public enum FixedHeaderIndicator { Default, Button }

	public enum GroupByRowInitialExpansionState { Default, Expanded }

	public enum HeaderClickAction { Default, SortSingle, SortMulti }

	public enum HeaderPlacement { Default, FixedOnTop }

	public enum NewColumnLoadStyle { Show, Hide }

	public enum RowSizing { Default, AutoFixed, AutoFree }

	public enum ScrollBounds { ScrollToLastItem, ScrollToFill }

	public enum ScrollStyle { Deferred, Immediate }

	/// <summary>
	/// Only Default, None and Single exist in this stub; the Infragistics enum also has extended,
	/// multi-item selection types.
	/// </summary>
	public enum SelectType { Default, None, Single }

	public enum SortIndicator { None, Ascending, Descending, Disabled }

	public enum TabNavigation { NextCell, NextControl }

	public enum UltraComboStyle { DropDown, DropDownList }

	public enum ViewStyle { MultiBand, SingleBand }

	public enum ViewStyleBand { Vertical, OutlookGroupBy }

	public enum ShowExpansionIndicator { Default, CheckOnExpand }

	public enum RefreshRow { RefreshDisplay, FireInitializeRow, ReloadData }

	public enum UltraGridAction { ExitEditMode, DeactivateActiveCell, NextCellByTab, PrevCellByTab }

	/// <summary>The states of the grid a key mapping requires or rules out.</summary>
	[Flags]
	public enum UltraGridState { None = 0, Cell = 0x1, InEdit = 0x2 }

	/// <summary>The modifier keys a key mapping requires or rules out.</summary>
	[Flags]
	public enum SpecialKeys { None = 0, Shift = 0x1, Ctrl = 0x2, Alt = 0x4, All = Shift | Ctrl | Alt }

	public enum MultipleBandSupport { Default, SingleBandOnly, DragDrop }

	/// <summary>
	/// Only All is defined in this stub; the Infragistics enum has a separate flag for each
	/// property category.
	/// </summary>
	[Flags]
	public enum PropertyCategories { All = -1 }
}
