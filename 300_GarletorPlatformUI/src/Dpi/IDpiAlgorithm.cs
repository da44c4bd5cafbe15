using System.Drawing;

namespace Garletor.Platform.UI.Dpi
{
	/// <summary>
	/// A way of reading the screen's scaling; DpiScalingService picks the one that suits the system.
	/// </summary>
	public interface IDpiAlgorithm
	{
		/// <summary>
		/// Returns separate horizontal and vertical factors for screen scaling.
		/// </summary>
		SizeF GetDpiScalingFactor();
	}
}
