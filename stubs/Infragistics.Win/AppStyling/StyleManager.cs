// Stand-in for Infragistics' Infragistics.Win.AppStyling.StyleManager: loads the application style library
// the controls take their look from. The library is read and kept; nothing restyles the controls.
using System;
using System.IO;

namespace Infragistics.Win.AppStyling
{
	public static class StyleManager
	{
		/// <summary>The style library last loaded.</summary>
		public static byte[] StyleLibrary { get; private set; }

		public static void Load(Stream stream)
		{
			using (var copy = new MemoryStream())
			{
				stream.CopyTo(copy);
				StyleLibrary = copy.ToArray();
			}
		}
	}
}
