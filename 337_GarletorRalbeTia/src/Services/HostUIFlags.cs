/*
 * Bit flags for configuring a hosted UI. Each member is a distinct power of two, so values can be
 * combined with bitwise OR and tested with HasFlag or a mask.
 */
using System;

namespace Garletor.RalbeTia.Services
{
    [Flags]
    public enum HostUIFlags
    {
        DIALOG = 1,
        DISABLE_HELP_MENU = 1 << 1,
        NO3DBORDER = 1 << 2,
        SCROLL_NO = 1 << 3,
        DISABLE_SCRIPT_INACTIVE = 1 << 4,
        OPENNEWWIN = 1 << 5,
        DISABLE_OFFSCREEN = 1 << 6,
        FLAT_SCROLLBAR = 1 << 7,
        DIV_BLOCKDEFAULT = 1 << 8,
        ACTIVATE_CLIENTHIT_ONLY = 1 << 9,
        OVERRIDEBEHAVIORFACTORY = 1 << 10,
        CODEPAGELINKEDFONTS = 1 << 11,
        URL_ENCODING_DISABLE_UTF8 = 1 << 12,
        URL_ENCODING_ENABLE_UTF8 = 1 << 13,
        ENABLE_FORMS_AUTOCOMPLETE = 1 << 14,
        /// <summary>
        /// Bit 15 is not assigned, so the values jump from 1 &lt;&lt; 14 to 1 &lt;&lt; 16.
        /// </summary>
        ENABLE_INPLACE_NAVIGATION = 1 << 16,
        IME_ENABLE_RECONVERSION = 1 << 17,
        THEME = 1 << 18,
        NOTHEME = 1 << 19,
        NOPICS = 1 << 20,
        NO3DOUTERBORDER = 1 << 21,
        DISABLE_EDIT_NS_FIXUP = 1 << 22,
        LOCAL_MACHINE_ACCESS_CHECK = 1 << 23,
        DISABLE_UNTRUSTEDPROTOCOL = 1 << 24,
        HOST_NAVIGATES = 1 << 25,
        ENABLE_REDIRECT_NOTIFICATION = 1 << 26,
        USE_WINDOWLESS_SELECTCONTROL = 1 << 27,
        USE_WINDOWED_SELECTCONTROL = 1 << 28,
        ENABLE_ACTIVEX_INACTIVATE_MODE = 1 << 29,
        /// <summary>
        /// This is the highest flag, bit 30. In an int-backed enum, 1 &lt;&lt; 31 would be
        /// negative.
        /// </summary>
        DPI_AWARE = 1 << 30,
    }
}
