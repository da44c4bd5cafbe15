/*
 * Lazily builds one shared 10-point Arial Unicode MS font and hands that same instance to every
 * caller for the rest of the process.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;


namespace Fonts
{
    // This class holds static methods to set up the font needed for display.
    public class StaticFontHelper
    {
        // Get the default font for views and dialogs.
        public static Font GetDefaultFont()
        {
            string defaultFontName = "Arial Unicode MS";
            FontFamily defaultFontFamily = null;
            Exception ex = null;
            if (_DefaultFontInitialized)
                return _DefaultFont;

            try
            {
                defaultFontFamily = new FontFamily(defaultFontName);
                _DefaultFont = new Font(defaultFontFamily, 10.0f);
            }
            catch (Exception e)
            {
                ex = e;
                Debug.WriteLine(string.Format("Failed to set default font {0}: {1}", defaultFontName, ex.ToString()));
            }
            // The flag is set even when creating the font failed, so after one failure every later
            // call returns null at once and never retries.
            _DefaultFontInitialized = true;
            return _DefaultFont;
        }

        private static Font _DefaultFont = null;
        private static bool _DefaultFontInitialized = false;
    }
}
