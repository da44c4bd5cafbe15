// Stand-in for the Resources class of Infragistics' Infragistics.Win.UltraWinDock: its Customizer replaces
// the texts the dock manager shows.
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
	public static class Resources
	{
		public static ResourceCustomizer Customizer { get; } = new ResourceCustomizer();
	}
}
