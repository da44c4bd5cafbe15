using System.Drawing;

namespace Garletor.Platform.UI
{
	/// <summary>
	///  Class that declares the specific brushes that should be used project-side.
	/// </summary>
	public static class DefaultBrushes
    {
        /// <summary>
        /// Each field is one shared instance, so disposing it breaks every later user.
        /// </summary>
        public static Brush Highlight = new SolidBrush(DefaultColorTable.Highlight);
        public static Brush HighlightText = SystemBrushes.WindowText;
    }
}
