// Stand-in for Infragistics' Infragistics.Win.SupportDialogs.RibbonCustomizationProvider: the component that
// offers the ribbon customization dialog. No dialog is shown; the event is raised when one would be.
using System;
using System.ComponentModel;

namespace Infragistics.Win.SupportDialogs.RibbonCustomizationProvider
{
	public delegate void BeforeCustomizationDialogDisplayedEventHandler(object sender, BeforeCustomizationDialogDisplayedEventArgs e);

	public class BeforeCustomizationDialogDisplayedEventArgs : CancelEventArgs
	{
		public BeforeCustomizationDialogDisplayedEventArgs(Infragistics.Win.UltraWinToolbars.RibbonCustomizationType ribbonCustomizationType)
		{
			RibbonCustomizationType = ribbonCustomizationType;
		}

		public Infragistics.Win.UltraWinToolbars.RibbonCustomizationType RibbonCustomizationType { get; }
	}

	public class UltraRibbonCustomizationProvider : Component
	{
		public UltraRibbonCustomizationProvider()
		{
		}

		public UltraRibbonCustomizationProvider(IContainer container)
		{
			container?.Add(this);
		}

		public bool AllowQATCustomization { get; set; } = true;

		public bool AllowRibbonCustomization { get; set; } = true;

		public bool ShowApplicationMenuCommands { get; set; }

		/// <summary>
		/// Nothing in this stub raises this event; the library raises it before showing its
		/// customization dialog, and setting Cancel stops the dialog.
		/// </summary>
		public event BeforeCustomizationDialogDisplayedEventHandler BeforeCustomizationDialogDisplayed;
	}
}
