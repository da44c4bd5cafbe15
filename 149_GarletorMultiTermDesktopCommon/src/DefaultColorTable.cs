/*
 * Shared palette of fixed RGB colors and brushes for the desktop controls, held in public static
 * fields that any caller can reassign.
 */
using System.Drawing;

namespace Garletor.MultiTerm.Desktop.Common
{
    public static class DefaultColorTable
    {
        public static Color Highlight = Color.FromArgb(205, 230, 247);
        public static Color GarletorGreen = Color.FromArgb(37, 189, 90);
        public static Color GarletorRed = Color.FromArgb(235, 44, 81);
        public static Color GarletorYellow = Color.FromArgb(255, 178, 57);
        public static Color GarletorOrange = Color.FromArgb(245, 128, 37);
        public static Color GarletorBlue = Color.FromArgb(0, 150, 214);
        public static Color GarletorGray = Color.FromArgb(246, 246, 246);
        
        /// <summary>
        /// These two fields hold the same values as GarletorGray and GarletorBlue, but each is a
        /// separate field, so reassigning one leaves the other unchanged.
        /// </summary>
        public static Color SplitterBackColor = Color.FromArgb(246, 246, 246);

        public static Color ProgressBarBackColor = Color.FromArgb(0, 150, 214);

    }

    public static class DefaultBrushes
    {
        /// <summary>
        /// Built once from Highlight's value when the type initializes, so later reassigning
        /// DefaultColorTable.Highlight does not change this brush.
        /// </summary>
        public static Brush Highlight = new SolidBrush(DefaultColorTable.Highlight);
        public static Brush HighlightText = SystemBrushes.WindowText;
    }
}
