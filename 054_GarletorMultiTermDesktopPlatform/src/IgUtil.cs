using System;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using Garletor.MultiTerm.Desktop.Platform;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	internal static class IgUtil
	{
		/// <summary>
		/// A null colour means the default blue, and Color.Empty resets to the default blue. Both
		/// gradient colours are set so the hover appears as a single solid colour.
		/// </summary>
		public static void SetHoverBackgroundColor(ToolBase toolBase, Color? hoverBackgroundColor = null, string parentId = null)
		{
			var effectiveHoverBackgroundColor = hoverBackgroundColor ?? Constants.DefaultBlueColor;

			if (effectiveHoverBackgroundColor == Color.Empty)
			{
				ResetHoverBackgroundColor(toolBase);
				return;
			}

			toolBase.InstanceProps.AppearancesSmall.HotTrackAppearance.BackColor = effectiveHoverBackgroundColor;
			toolBase.InstanceProps.AppearancesSmall.HotTrackAppearance.BackColor2 = effectiveHoverBackgroundColor;
		}

		private static void ResetHoverBackgroundColor(ToolBase toolBase)
		{
			toolBase.InstanceProps.AppearancesSmall.HotTrackAppearance.BackColor = Constants.DefaultBlueColor;
			toolBase.InstanceProps.AppearancesSmall.HotTrackAppearance.BackColor2 = Constants.DefaultBlueColor;
		}
	}
}
