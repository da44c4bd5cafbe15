/*
 * Names Win32 numeric constants for layered windows, tooltips, toolbars and tree views, so callers
 * can pass message ids, style bits and flags by name. Each enum has the default int underlying
 * type, so a member is cast to int or uint where a native call takes a raw number. The values must
 * match the Win32 headers exactly, because the native side sees only the number.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    /// <summary>
    /// Each member is a separate bit, so they can be combined with |; without a Flags attribute,
    /// ToString shows such a combination as a plain number.
    /// </summary>
    public enum UpdateLayeredWindowsFlags
    {
        ULW_COLORKEY = 0x00000001,
        ULW_ALPHA = 0x00000002,
        ULW_OPAQUE = 0x00000004
    }

    /// <summary>
    /// Single-bit values meant to be ORed together; for example, TTF_SUBCLASS | TTF_TRACK gives
    /// 0x0030.
    /// </summary>
    public enum ToolTipFlags
    {
        TTF_CENTERTIP = 0x0002,
        TTF_RTLREADING = 0x0004,
        TTF_SUBCLASS = 0x0010,
        TTF_TRACK = 0x0020,
        TTF_ABSOLUTE = 0x0080,
        TTF_TRANSPARENT = 0x0100,
        TTF_DI_SETITEM = 0x8000
    }

    public enum ToolBarMessages
    {
        /// <summary>
        /// WM_USER is a member in its own right and the base for every message below.
        /// </summary>
        WM_USER = 0x0400,
        /// <summary>
        /// A member without an initializer takes the previous value plus one, so TB_CHECKBUTTON is
        /// 0x0402 and TB_MARKBUTTON is WM_USER + 6. The run restarts at TB_ISBUTTONENABLED, which
        /// makes TB_ISBUTTONHIGHLIGHTED WM_USER + 14.
        /// </summary>
        TB_ENABLEBUTTON = WM_USER + 1,
        TB_CHECKBUTTON,
        TB_PRESSBUTTON,
        TB_HIDEBUTTON,
        TB_INDETERMINATE,
        TB_MARKBUTTON,
        TB_ISBUTTONENABLED = WM_USER + 9,
        TB_ISBUTTONCHECKED,
        TB_ISBUTTONPRESSED,
        TB_ISBUTTONHIDDEN,
        TB_ISBUTTONINDETERMINATE,
        TB_ISBUTTONHIGHLIGHTED,
        TB_SETSTATE = WM_USER + 17,
        TB_GETSTATE = WM_USER + 18,
        TB_ADDBITMAP = WM_USER + 19,
        TB_ADDBUTTONSA = WM_USER + 20,
        TB_INSERTBUTTONA = WM_USER + 21,
        /// <summary>
        /// Two members share each of the values 0x0414 and 0x0415, so Enum.ToString or Enum.GetName
        /// may return either name; compare these by value, not by name.
        /// </summary>
        TB_ADDBUTTONS = WM_USER + 20,// for C# they have the same value
        TB_INSERTBUTTON = WM_USER + 21,
        TB_DELETEBUTTON = WM_USER + 22,
        TB_GETBUTTON = WM_USER + 23,
        TB_BUTTONCOUNT = WM_USER + 24,
        TB_COMMANDTOINDEX = WM_USER + 25,
        TB_SAVERESTOREA = WM_USER + 26,
        TB_CUSTOMIZE = WM_USER + 27,
        TB_ADDSTRINGA = WM_USER + 28,
        TB_GETITEMRECT = WM_USER + 29,
        TB_BUTTONSTRUCTSIZE = WM_USER + 30,
        TB_SETBUTTONSIZE = WM_USER + 31,
        TB_SETBITMAPSIZE = WM_USER + 32,
        TB_AUTOSIZE = WM_USER + 33,
        TB_GETTOOLTIPS = WM_USER + 35,
        TB_SETTOOLTIPS = WM_USER + 36,
        TB_SETPARENT = WM_USER + 37,
        TB_SETROWS = WM_USER + 39,
        TB_GETROWS = WM_USER + 40,
        TB_GETBITMAPFLAGS = WM_USER + 41,
        TB_SETCMDID = WM_USER + 42,
        TB_CHANGEBITMAP = WM_USER + 43,
        TB_GETBITMAP = WM_USER + 44,
        TB_GETBUTTONTEXTA = WM_USER + 45,
        /// <summary>
        /// Declaration order is not numeric order here: this wide variant is WM_USER + 75 but sits
        /// between 45 and 46.
        /// </summary>
        TB_GETBUTTONTEXTW = WM_USER + 75,
        TB_REPLACEBITMAP = WM_USER + 46,
        TB_SETINDENT = WM_USER + 47,
        TB_SETIMAGELIST = WM_USER + 48,
        TB_GETIMAGELIST = WM_USER + 49,
        TB_LOADIMAGES = WM_USER + 50,
        TB_GETRECT = WM_USER + 51, // wParam is the Cmd instead of index
        TB_SETHOTIMAGELIST = WM_USER + 52,
        TB_GETHOTIMAGELIST = WM_USER + 53,
        TB_SETDISABLEDIMAGELIST = WM_USER + 54,
        TB_GETDISABLEDIMAGELIST = WM_USER + 55,
        TB_SETSTYLE = WM_USER + 56,
        TB_GETSTYLE = WM_USER + 57,
        TB_GETBUTTONSIZE = WM_USER + 58,
        TB_SETBUTTONWIDTH = WM_USER + 59,
        TB_SETMAXTEXTROWS = WM_USER + 60,
        TB_GETTEXTROWS = WM_USER + 61,
        TB_GETOBJECT = WM_USER + 62, // wParam is IID, lParam is Object
        TB_GETBUTTONINFOW = WM_USER + 63,
        TB_SETBUTTONINFOW = WM_USER + 64,
        TB_GETBUTTONINFOA = WM_USER + 65,
        TB_SETBUTTONINFOA = WM_USER + 66,
        TB_INSERTBUTTONW = WM_USER + 67,
        TB_ADDBUTTONSW = WM_USER + 68,
        TB_HITTEST = WM_USER + 69,
        TB_SETDRAWTEXTFLAGS = WM_USER + 70,
        TB_GETHOTITEM = WM_USER + 71,
        TB_SETHOTITEM = WM_USER + 72,
        TB_SETANCHORHIGHLIGHT = WM_USER + 73,
        TB_GETANCHORHIGHLIGHT = WM_USER + 74,
        TB_SAVERESTOREW = WM_USER + 76,
        TB_ADDSTRINGW = WM_USER + 77,
        TB_MAPACCELERATORA = WM_USER + 78,   // wParam == ch, lParam int *, returns TRUE if ch is mapped
        TB_GETINSERTMARK = WM_USER + 79, // lParam == LPTBINSERTMARK
        TB_SETINSERTMARK = WM_USER + 80, // lParam == LPTBINSERTMARK
        TB_INSERTMARKHITTEST = WM_USER + 81,// wParam == LPPOINT lParam == LPTBINSERTMARK
        TB_MOVEBUTTON = WM_USER + 82,
        TB_GETMAXSIZE = WM_USER + 83, //lParam = LPSIZE
        TB_SETEXTENDEDSTYLE = WM_USER + 84,  //For TBSTYLE_EX_*
        TB_GETEXTENDEDSTYLE = WM_USER + 85,  //For TBSTYLE_EX_*
        TB_GETPADDING = WM_USER + 86,
        TB_SETPADDING = WM_USER + 87,
        TB_SETINSERTMARKCOLOR = WM_USER + 88,
        TB_GETINSERTMARKCOLOR = WM_USER + 89,
    }

    public enum ToolBarNotifications
    {
        /// <summary>
        /// Notification codes are negative ints. The hex literals exceed int.MaxValue, so unchecked
        /// casts wrap them; for example, 0xfffffdf8 becomes -520.
        /// </summary>
        TTN_NEEDTEXTA = unchecked((int)0xfffffdf8),
        TTN_NEEDTEXTW = unchecked((int)0xfffffdee),
        TBN_QUERYINSERT = unchecked((int)0xfffffd3e),
        TBN_DROPDOWN = unchecked((int)0xfffffd3a),
        TBN_HOTITEMCHANGE = unchecked((int)0xfffffd37)
    }

    public enum ToolBarStyles
    {
        /// <summary>
        /// TBSTYLE_BUTTON is zero, so HasFlag(TBSTYLE_BUTTON) is true for every value; a plain
        /// button shows only as the absence of the other bits.
        /// </summary>
        TBSTYLE_BUTTON = 0x0000,
        TBSTYLE_SEP = 0x0001,
        TBSTYLE_CHECK = 0x0002,
        TBSTYLE_GROUP = 0x0004,
        TBSTYLE_CHECKGROUP = (TBSTYLE_GROUP | TBSTYLE_CHECK),
        TBSTYLE_DROPDOWN = 0x0008,
        TBSTYLE_AUTOSIZE = 0x0010, // automatically calculate the cx of the button
        TBSTYLE_NOPREFIX = 0x0020, // if this button should not have accel prefix
        TBSTYLE_TOOLTIPS = 0x0100,
        TBSTYLE_WRAPABLE = 0x0200,
        TBSTYLE_ALTDRAG = 0x0400,
        TBSTYLE_FLAT = 0x0800,
        TBSTYLE_LIST = 0x1000,
        TBSTYLE_CUSTOMERASE = 0x2000,
        TBSTYLE_REGISTERDROP = 0x4000,
        TBSTYLE_TRANSPARENT = 0x8000,
        /// <summary>
        /// This extended style reuses 0x0001, the value of TBSTYLE_SEP, because it lives in the
        /// separate extended-style word sent with TB_SETEXTENDEDSTYLE, not in the ordinary style
        /// bits.
        /// </summary>
        TBSTYLE_EX_DRAWDDARROWS = 0x00000001
    }

    public enum TreeViewMessages
    {
        /// <summary>
        /// TV_FIRST is 0x1100, so TVM_GETITEMRECT is 0x1104 and TVM_GETITEMW is 0x113E.
        /// </summary>
        TV_FIRST = 0x1100, // Tree-view messages
        TVM_GETITEMRECT = (TV_FIRST + 4),
        TVM_GETITEMW = (TV_FIRST + 62)
    }
}
