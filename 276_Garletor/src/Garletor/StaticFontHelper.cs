using System.Drawing;
using System;

namespace Garletor;

/// <summary>
/// Helper class for accessing the default font ("Segoe UI").
/// </summary>
public class StaticFontHelper
{
    /// <summary>
    /// Get a cached default font
    /// </summary>
    /// <returns>The default font to use</returns>
    public static Font GetDefaultFont()
    {
        // Once set, the flag also returns a null font when creation failed, so creation is tried
        // only once.
        if (_DefaultFontInitialized)
        {
            return _DefaultFont;
        }
        string font = "Segoe UI";
        try
        {
            // 10-point Segoe UI; if the family cannot be created, the failure is only written to
            // debug output.
            _DefaultFont = new System.Drawing.Font(new FontFamily(font), 10f);
        }
        catch (Exception ex)
        {
            string exceptionString = ex.ToString();
            String message = String.Format("Failed to set default font {0}: {1}", font, exceptionString);
            System.Diagnostics.Debug.WriteLine(message);
        }
        _DefaultFontInitialized = true;
        return _DefaultFont;
    }

    private static Font _DefaultFont = null;
    private static bool _DefaultFontInitialized = false;
}
