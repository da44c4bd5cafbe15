// Stand-in for the Resources class of Infragistics' Infragistics.Win.UltraWinExplorerBar: its Customizer replaces
// the texts the control shows.
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	public static class Resources
	{
		public static ResourceCustomizer Customizer { get; } = new ResourceCustomizer();
	}
}
