/*
 * Draws explorer bar group headers in one filtered phase as a raised border along the bottom edge
 * only; all other elements keep their default drawing.
 */
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	internal class ExplorerBarDrawFilter : IUIElementDrawFilter
	{
		#region IUIElementDrawFilter Members

		public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
		{
			if (!(drawParams.Element is UltraExplorerBarGroupHeaderUIElement))
				return DrawPhase.None;

			return (DrawPhase)128;
		}

		public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
		{
			drawParams.DrawBorders(UIElementBorderStyle.Raised, Border3DSide.Bottom);
			// Returning true marks the phase as handled, so the default drawing for that phase is
			// skipped.
			return true;
		}

		#endregion
	}
}
