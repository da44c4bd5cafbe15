// Written after the ThemeUtil of Garletor.MultiTerm.Desktop.Common (149), with the button parts this library draws.
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Garletor.Desktop.Common
{
    /// <summary>
    /// Provides functions for drawing themed controls.
    /// </summary>
    internal class ThemeUtil
    {
        /// <summary>
        /// The theme class of buttons, with its check box part and the check box states.
        /// </summary>
        public const string BUTTON = "BUTTON";
        public const int BP_CHECKBOX = 3;
        public const int CBS_UNCHECKEDNORMAL = 1;
        public const int CBS_UNCHECKEDHOT = 2;
        public const int CBS_UNCHECKEDPRESSED = 3;
        public const int CBS_UNCHECKEDDISABLED = 4;
        public const int CBS_CHECKEDNORMAL = 5;
        public const int CBS_CHECKEDHOT = 6;
        public const int CBS_CHECKEDPRESSED = 7;
        public const int CBS_CHECKEDDISABLED = 8;

        /// <summary>
        /// Any failure while calling uxtheme is reported as not themed, so callers fall back to
        /// their own drawing.
        /// </summary>
        public static bool IsAppThemed()
        {
            try
            {
                return NativeMethods.IsAppThemed();
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The HDC taken from the Graphics must be released before the Graphics is used again. The
        /// finally block releases it even if drawing throws.
        /// </summary>
        public static bool DrawBackground(Graphics g, string name, int part, int state, Rectangle r)
        {
            IntPtr hdc = IntPtr.Zero;
            try
            {
                hdc = g.GetHdc();
                return DrawBackground(name, part, state, hdc, r.Left, r.Top, r.Width, r.Height);
            }
            finally
            {
                if (hdc != IntPtr.Zero)
                {
                    g.ReleaseHdc(hdc);
                }
            }
        }

        public static bool DrawBackground(Graphics g, string name, int part, int state, int ox, int oy, int dx, int dy)
        {
            IntPtr hdc = IntPtr.Zero;
            try
            {
                hdc = g.GetHdc();
                return DrawBackground(name, part, state, hdc, ox, oy, dx, dy, ox, oy, dx, dy);
            }
            finally
            {
                if (hdc != IntPtr.Zero)
                {
                    g.ReleaseHdc(hdc);
                }
            }
        }

        public static bool DrawBackground(string name, int part, int state, IntPtr hdc, int ox, int oy, int dx, int dy)
        {
            return DrawBackground(name, part, state, hdc, ox, oy, dx, dy, ox, oy, dx, dy);
        }

        /// <summary>
        /// Returns true only when the app is themed, theme data opens for the class list in name,
        /// and DrawThemeBackground returns 0 (S_OK). ox/oy are the origin and dx/dy the size; for
        /// example ox=10 and dx=20 give left 10 and right 30. The clip rectangle passed on is the
        /// drawing rectangle itself.
        /// </summary>
        public static bool DrawBackground(string name, int part, int state, IntPtr hdc, int ox, int oy, int dx, int dy, int clip_ox, int clip_oy, int clip_dx, int clip_dy)
        {
            bool rslt = false;
            if (IsAppThemed())
            {
                // A zero window handle opens theme data that is not bound to any window.
                IntPtr handleTheme = NativeMethods.OpenThemeData(IntPtr.Zero, name);
                if (handleTheme != IntPtr.Zero)
                {
                    RECT r = new RECT() { left = ox, right = ox + dx, top = oy, bottom = oy + dy };
                    RECT clip = r;

                    POINT maporg = new POINT();

                    NativeMethods.GetViewportOrgEx(hdc, ref maporg);

                    try
                    {
                        // Exceptions from the native call are swallowed, and the result stays
                        // false.
                        rslt = NativeMethods.DrawThemeBackground(handleTheme, hdc, part, state, ref r, ref clip) == 0;
                    }
                    catch (Exception)
                    {
                    }

                    // The theme handle is closed after every draw, whether the draw succeeded or
                    // not.
                    NativeMethods.CloseThemeData(handleTheme);
                }
            }
            return rslt;
        }

        public static bool DrawThemeParentBackground(IntPtr hwnd, IntPtr hdc)
        {
            // A null rectangle array asks for the whole parent background.
            return NativeMethods.DrawThemeParentBackground(hwnd, hdc, null) == 0;
        }

        public static bool DrawThemeParentBackground(IntPtr hwnd, IntPtr hdc, int ox, int oy, int dx, int dy)
        {
            // The size is turned into right/bottom edges; for example oy=5 and dy=10 give top 5
            // and bottom 15.
            RECT r = new RECT() { left = ox, right = ox + dx, top = oy, bottom = oy + dy };
            RECT[] rects = new RECT[] { r };
            return NativeMethods.DrawThemeParentBackground(hwnd, hdc, rects) == 0;
        }

        /// <summary>
        /// Field order matches the Win32 RECT layout (left, top, right, bottom) and must not
        /// change, because the struct is passed by reference to native code.
        /// </summary>
        private struct RECT
        {
            public int left, top, right, bottom;
        }

        public struct POINT
        {
            public int x, y;
        }

        /// <summary>
        /// Provides direct access to the native WIN32 methods to draw the themed controls.
        /// </summary>
        private static class NativeMethods
        {
            /// <summary>
            /// http://msdn.microsoft.com/en-us/library/bb773165(VS.85).aspx
            /// HRESULT SetWindowTheme(
            ///   _In_  HWND hwnd,
            ///   _In_  LPCWSTR pszSubAppName,
            ///   _In_  LPCWSTR pszSubIdList
            /// );
            /// </summary>
            [DllImport("uxtheme.dll", EntryPoint = "SetWindowTheme")]
            public static extern int SetWindowTheme(IntPtr hWnd, [MarshalAs(UnmanagedType.LPWStr)] string AppID,
                                                    [MarshalAs(UnmanagedType.LPWStr)] string ClassID);

            /// <summary>
            /// http://msdn.microsoft.com/en-us/library/bb773175(VS.85).aspx
            /// BOOL IsAppThemed();
            /// </summary>
            [DllImport("uxtheme.dll", EntryPoint = "IsAppThemed")]
            public static extern bool IsAppThemed();

            /// <summary>
            /// http://msdn.microsoft.com/en-us/library/bb759752(VS.85).aspx
            /// HTHEME OpenThemeData(HWND hwnd, LPCWSTR pszClassList);
            /// </summary>
            [DllImport("uxtheme.dll", EntryPoint = "OpenThemeData")]
            public static extern IntPtr OpenThemeData(IntPtr hWnd, [MarshalAs(UnmanagedType.LPWStr)] string pszClassList);

            /// <summary>
            /// http://msdn.microsoft.com/en-us/library/bb759757(VS.85).aspx
            /// HRESULT CloseThemeData(HTHEME hTheme);
            /// </summary>
            [DllImport("uxtheme.dll", EntryPoint = "CloseThemeData")]
            public static extern int CloseThemeData(IntPtr hTheme);

            /// <summary> 
            /// http://msdn.microsoft.com/en-us/library/bb773210.aspx 
            /// HRESULT DrawThemeBackground(
            ///   _In_  HTHEME hTheme,
            ///   _In_  HDC hdc,
            ///   _In_  int iPartId,
            ///   _In_  int iStateId,
            ///   _In_  const RECT *pRect,
            ///   _In_  const RECT *pClipRect
            /// );
            /// </summary> 
            [DllImport("uxtheme.dll", EntryPoint = "DrawThemeBackground")]
            public static extern int DrawThemeBackground(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, ref RECT pRect, ref RECT pClipRect);
            [DllImport("uxtheme.dll", EntryPoint = "DrawThemeParentBackground")]
            public static extern int DrawThemeParentBackground(IntPtr hTheme, IntPtr hdc, RECT[] prc);

            [DllImport("gdi32", EntryPoint = "GetViewportOrgEx")]
            public static extern bool GetViewportOrgEx(IntPtr hdc, ref POINT lpPoint);
        }
    }
}
