/*
 * Internal enums, each backed by int, that name part and state numbers for header, list view,
 * button and tree view drawing, plus the open and closed glyph states.
 */
namespace Garletor.Desktop.Common.TmSchema
{
	internal enum GLYPHSTATES : int
	{
		/// <summary>
		/// Each enum reserves 0 for a filler member, so its real entries count from 1 and an unset
		/// value of 0 matches none of them.
		/// </summary>
		GLYPHStateFiller0 = 0,
		GLPS_CLOSED = 1,
		GLPS_OPENED = 2
	}
	internal enum HEADERITEMSTATES : int
	{
		HEADERITEMStateFiller0 = 0,
		HIS_NORMAL = 1,
		HIS_HOT = 2,
		HIS_PRESSED = 3
	}
	internal enum HEADERPARTS : int
	{
		HEADERPartFiller0 = 0,
		HP_HEADERITEM = 1,
		HP_HEADERITEMLEFT = 2,
		HP_HEADERITEMRIGHT = 3,
		HP_HEADERSORTARROW = 4
	}
	internal enum LISTITEMSTATES : int
	{
		LISTITEMStateFiller0 = 0,
		LIS_NORMAL = 1,
		LIS_HOT = 2,
		LIS_SELECTED = 3,
		LIS_DISABLED = 4,
		LIS_SELECTEDNOTFOCUS = 5
	}
	internal enum LISTVIEWPARTS : int
	{
		LISTVIEWPartFiller0 = 0,
		LVP_LISTITEM = 1,
		LVP_LISTGROUP = 2,
		LVP_LISTDETAIL = 3,
		LVP_LISTSORTEDDETAIL = 4,
		LVP_EMPTYTEXT = 5
	}
	internal enum BUTTONPARTS : int
	{
		BUTTONPartFiller0 = 0,
		BP_PUSHBUTTON = 1,
		BP_RADIOBUTTON = 2,
		BP_CHECKBOX = 3,
		BP_GROUPBOX = 4,
		BP_USERBUTTON = 5
	}
	internal enum TREEVIEWPARTS : int
	{
		TREEVIEWPartFiller0 = 0,
		TVP_TREEITEM = 1,
		TVP_GLYPH = 2,
		TVP_BRANCH = 3
	}
}
