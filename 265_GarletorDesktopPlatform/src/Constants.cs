using System.Drawing;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Values shared by the platform's command bars.
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// Hover background of command bar tools.
		/// </summary>
		public static readonly Color DefaultBlueColor = Color.FromArgb(204, 232, 255);

		/// <summary>
		/// Hover background of the tools in the ribbon's application menu.
		/// </summary>
		public static readonly Color ApplicationMenuHoverColor = DefaultBlueColor;
	}
}
