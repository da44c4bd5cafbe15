/*
 * Holds the shared colour palette as public static fields: DefaultColorTable builds System.Drawing
 * colours from RGB values for WinForms code, and DefaultMediaColorTable parses WPF
 * System.Windows.Media colours from hex strings. Static field initializers run once, in textual
 * order, the first time each class is used. The fields are not readonly, so assigning one at
 * runtime changes what every later reader sees. Several Drawing and Media fields hold the same
 * colour in the two formats and stay in step only if both are edited together.
 */
using System.Drawing;

namespace Garletor.Platform.UI
{
	/// <summary>
	///  Class declares the specific color that should be used project-side.
	/// </summary>
	public static class DefaultColorTable
	{
		/// <summary>
		/// Color is a struct, and it is copied when read. DefaultBrushes reads this once to build
		/// its Highlight brush, and each ExtendedComboBox copies it into HighlightColor when
		/// constructed, so later assignments here reach neither.
		/// </summary>
		public static Color Highlight = Color.FromArgb(205,230,247);
		public static Color GarletorGreen = Color.FromArgb(37, 189, 90);
		public static Color GarletorRed = Color.FromArgb(235, 44, 81);
		public static Color GarletorYellow = Color.FromArgb(255, 178, 57);
		public static Color GarletorOrange = Color.FromArgb(245, 128, 37);
		public static Color GarletorBlue = Color.FromArgb(0,150,214);
		public static Color GarletorGray = Color.FromArgb(246, 246, 246);
		/// <summary>
		/// These fields equal GarletorGray and GarletorBlue but are separate fields, so changing
		/// one leaves the other unchanged.
		/// </summary>
		public static Color SplitterBackColor = Color.FromArgb(246, 246, 246);
		public static Color ProgressBarBackColor = Color.FromArgb(0,150,214);
        /// <summary>
        /// This and the two fields below match their DefaultMediaColorTable namesakes. For example,
        /// 204, 75, 76 are hex CC, 4B, 4C, which gives #CC4B4C.
        /// </summary>
        public static Color MutedRed = Color.FromArgb(204, 75, 76);
        public static Color DarkOrange = Color.FromArgb(255, 140, 0);
        public static Color TextGray = Color.FromArgb(79, 79, 79);
	}

	/// <summary>
	///  Class declares the specific color that should be used media-side.
	/// </summary>
	public static class DefaultMediaColorTable
	{
		/// <summary>
		/// With a six-digit #RRGGBB string, ConvertFromString gives an opaque colour whose alpha is
		/// 255. The cast is needed because the converter returns object. An unparsable string here
		/// would make initialization of the whole class fail.
		/// </summary>
		public static System.Windows.Media.Color MutedRed = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#CC4B4C");
		public static System.Windows.Media.Color DarkOrange = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF8C00");
		public static System.Windows.Media.Color TextGray = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#4F4F4F");

        /// <summary>
        /// In the eight-digit form the first pair is alpha, so 00 makes this fully transparent even
        /// though the colour part, FFFFFF, is white.
        /// </summary>
        public static System.Windows.Media.Color Transparent = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00FFFFFF");
		/// <summary>
		/// Several state and match colours share a value: Draft and PerfectMatch,
		/// RejectedTranslation and MutedRed, Unspecified and GarletorOrange. Shared values cannot
		/// be told apart on screen.
		/// </summary>
		public static System.Windows.Media.Color Unspecified = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#F58025");
		public static System.Windows.Media.Color Draft = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#BFCDD4");
		/// <summary>
		/// Same colour as GarletorBlue: hex 00, 96, D6 are 0, 150, 214.
		/// </summary>
		public static System.Windows.Media.Color Translated = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#0096D6");
		public static System.Windows.Media.Color RejectedTranslation = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#CC4B4C");
		public static System.Windows.Media.Color ApprovedTranslation = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#219653");
		public static System.Windows.Media.Color RejectedSignOff = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#EB5757");
		public static System.Windows.Media.Color ApprovedSignOff = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#25BD59");
		public static System.Windows.Media.Color Locked = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#828282");
		public static System.Windows.Media.Color PerfectMatch = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#BFCDD4");
		public static System.Windows.Media.Color Repetitions = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#7AC124");
		public static System.Windows.Media.Color ContextMatch = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#1B7A44");
		/// <summary>
		/// Shares #25BD59 with ApprovedSignOff, so exact matches and approved sign-offs are drawn
		/// alike.
		/// </summary>
		public static System.Windows.Media.Color Exact = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#25BD59");
		/// <summary>
		/// Each of the three fuzzy bands, High, Medium and Low, gets two colours, a lighter and a
		/// stronger one.
		/// </summary>
		public static System.Windows.Media.Color FuzzyLightYellowHigh = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFE89F");
		public static System.Windows.Media.Color FuzzyYellowHigh = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFE156");
		public static System.Windows.Media.Color FuzzyMustardYellowMedium = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#F2C94C");
		public static System.Windows.Media.Color FuzzyOrangeYellowMedium = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#F2B24B");
		public static System.Windows.Media.Color FuzzyLightOrangeLow = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFA300");
		public static System.Windows.Media.Color FuzzyOrangeLow = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF6409");
		public static System.Windows.Media.Color NoMatch = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#5491F6");
	}
}
