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
	}
}
