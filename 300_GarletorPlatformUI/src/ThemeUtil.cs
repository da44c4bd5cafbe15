/*
 * Draws Windows visual-style (theme) backgrounds onto a GDI+ Graphics. The two public
 * DrawBackground overloads borrow a device context from the Graphics, pass it to a private worker
 * and always release it afterwards. The worker draws only when IsAppThemed reports true and
 * OpenThemeData returns a handle. It then converts origin and size into a native RECT, draws the
 * theme part and state, and closes the theme handle.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Garletor.Desktop.Platform.Implementation;

namespace Garletor.Platform.UI
{
    [ExcludeFromCodeCoverage]
    internal static class ThemeUtil
    {
        #region Public

        /// <summary>
        /// Any exception thrown by the native check is turned into false, so callers treat the
        /// application as unthemed and nothing gets drawn.
        /// </summary>
        public static bool IsAppThemed()
        {
            try
            {
                return WindowsApi.IsAppThemed();
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        internal static void DrawBackground(Graphics g, string name, int part, int state, Rectangle r)
        {
            var hdc = System.IntPtr.Zero;
            try
            {
                // The Graphics cannot be used for GDI+ drawing until ReleaseHdc is called. The
                // zero check in finally avoids releasing a handle when GetHdc threw before
                // assigning one.
                hdc = g.GetHdc();
                DrawBackground(name, part, state, hdc, r.Left, r.Top, r.Width, r.Height);
            }
            finally
            {
                if (hdc != System.IntPtr.Zero)
                {
                    g.ReleaseHdc(hdc);
                }
            }
        }

        /// <summary>
        /// The arguments dx and dy are a width and a height, not right and bottom coordinates; the
        /// worker adds them to ox and oy.
        /// </summary>
        internal static void DrawBackground(Graphics g, string name, int part, int state, int ox, int oy, int dx, int dy)
        {
            var hdc = System.IntPtr.Zero;
            try
            {
                hdc = g.GetHdc();
                DrawBackground(name, part, state, hdc, ox, oy, dx, dy);
            }
            finally
            {
                if (hdc != System.IntPtr.Zero)
                {
                    g.ReleaseHdc(hdc);
                }
            }
        }

        private static void DrawBackground(string name, int part, int state, System.IntPtr hdc, int ox, int oy, int dx, int dy)
        {
            if (IsAppThemed())
            {
                // The theme is opened with a zero window handle, so it is chosen by class name
                // alone. A zero result skips drawing silently.
                var theme = WindowsApi.OpenThemeData(System.IntPtr.Zero, name);
                if (theme != System.IntPtr.Zero)
                {
                    WindowsApi.RECT r;
                    // Origin plus size becomes edges: ox=10, dx=20 gives left 10 and right 30.
                    // clipRect copies these edges, so the clip area equals the drawn area.
                    r.left = ox;
                    r.right = ox + dx;
                    r.top = oy;
                    r.bottom = oy + dy;
                    var clipRect = r;
                    var viewrect = new WindowsApi.POINT {x = 0, y = 0};
                    WindowsApi.GetViewportOrgEx(hdc, ref viewrect);
                    try
                    {
                        WindowsApi.DrawThemeBackground(theme, hdc, part, state, ref r, ref clipRect);
                    }
                    catch (System.Exception)
                    {
                    }
                    // This runs after the catch, so the theme handle is closed even when
                    // DrawThemeBackground throws.
                    WindowsApi.CloseThemeData(theme);
                }
            }
        }
        #endregion

    }
}
