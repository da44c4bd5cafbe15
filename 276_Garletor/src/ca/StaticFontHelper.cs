/*
 * Gives out one shared default font, 10-point Segoe UI, created on the first call.
 */
using System;
using System.Diagnostics;
using System.Drawing;

namespace ca
{
	public class StaticFontHelper
	{
		public static Font GetDefaultFont()
		{
			string fontFamilyString = "Segoe UI";
			FontFamily fontFamily = null;
			Exception exception = null;

			if (_DefaultFontInitialized)
			{
				return _DefaultFont;
			}

			try
			{
				fontFamily = new FontFamily(fontFamilyString);
				_DefaultFont = new Font(fontFamily, 10f);
			}
			catch (Exception ex)
			{
				exception = ex;
				var exceptionString = exception.ToString();
				Debug.WriteLine(string.Format("Failed to set default font {0}: {1}", fontFamilyString, exceptionString));
			}
			// Set even when creation failed, so after a failure each later call returns null
			// without trying again.
			_DefaultFontInitialized = true;

			return _DefaultFont;
		}

		private static Font _DefaultFont = null;
		private static bool _DefaultFontInitialized = false;
	}
}
