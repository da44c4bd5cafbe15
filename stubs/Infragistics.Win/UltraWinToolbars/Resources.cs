// Stand-in for the Resources class of Infragistics' Infragistics.Win.UltraWinToolbars: its Customizer replaces
// the texts the control shows.
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	public static class Resources
	{
		public static ResourceCustomizer Customizer { get; } = new ResourceCustomizer();
	}
}
