namespace Garletor.MultiTerm.Desktop.Common
{
	/// <summary>
	/// These bits go to InitCommonControlsEx and combine with OR.
	/// </summary>
	public enum CommonControlInitFlags:int
	{
		ICC_LISTVIEW_CLASSES = 0x00000001, // listview, header
        ICC_TREEVIEW_CLASSES = 0x00000002, // treeview, tooltips
        ICC_BAR_CLASSES = 0x00000004, // toolbar, statusbar, trackbar, tooltips
        ICC_TAB_CLASSES = 0x00000008, // tab, tooltips
        ICC_UPDOWN_CLASS = 0x00000010, // updown
        ICC_PROGRESS_CLASS = 0x00000020, // progress
        ICC_HOTKEY_CLASS = 0x00000040, // hotkey
        ICC_ANIMATE_CLASS = 0x00000080, // animate
        /// <summary>
        /// 0xFF is the OR of the eight single bits 0x01 through 0x80, so it overlaps each of them.
        /// Testing (flags &amp; ICC_WIN95_CLASSES) != 0 is true if any one of them is set.
        /// </summary>
        ICC_WIN95_CLASSES = 0x000000FF, // same as ICC_LISTVIEW_CLASSES + ICC_TREEVIEW_CLASSES + ICC_BAR_CLASSES + ICC_TAB_CLASSES + ICC_UPDOWN_CLASS + ICC_PROGRESS_CLASS + ICC_HOTKEY_CLASS + ICC_ANIMATE_CLASS
		ICC_DATE_CLASSES = 0x00000100, // month picker, date picker, time picker, updown
		ICC_USEREX_CLASSES = 0x00000200, // comboex
        ICC_COOL_CLASSES = 0x00000400, // rebar (coolbar) control
        ICC_INTERNET_CLASSES = 0x00000800,
        ICC_PAGESCROLLER_CLASS = 0x00001000,// page scroller
        ICC_NATIVEFNTCTL_CLASS = 0x00002000,// native font control
	}
}
