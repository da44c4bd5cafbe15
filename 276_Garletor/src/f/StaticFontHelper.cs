/*
 * Lazily creates one shared 10-point Segoe UI font on the first call and returns that same
 * instance on every later call.
 */
using System.Diagnostics;

namespace f
{
    public class StaticFontHelper
    {
        #region Member variables

        /// <summary>
        /// Stays null if construction failed, which callers receive as the result.
        /// </summary>
        private static System.Drawing.Font _DefaultFont = null;

        private static bool _DefaultFontInitialized = false;

        #endregion
        #region Public static methods

        public static System.Drawing.Font GetDefaultFont()
        {
            if (_DefaultFontInitialized)
            {
                return _DefaultFont;
            }

            string fontFamilyName = "Segoe UI";

            try
            {
                _DefaultFont = new System.Drawing.Font(new System.Drawing.FontFamily(fontFamilyName), 10f);
            }
            catch (System.Exception ex)
            {
                string err = ex.ToString();
                Debug.WriteLine(string.Format("Failed to set default font {0}: {1}", fontFamilyName, err));
            }

            // Set even after a failure, so a failed attempt is never retried and later calls
            // return null straight away.
            _DefaultFontInitialized = true;
            return _DefaultFont;
        }

#endregion
    }
}
