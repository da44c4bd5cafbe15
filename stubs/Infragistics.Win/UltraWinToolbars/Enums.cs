// Stand-in for the enumerations of Infragistics' Infragistics.Win.UltraWinToolbars.
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	public enum DockedPosition { Top, Bottom, Left, Right, Floating }

	public enum ToolDisplayStyle { Default, ImageAndText, ImageAndTextOnShelfOnly, ImageOnlyOnRibbon, ImageOnlyOnToolbars, TextOnlyAlways, TextOnlyInMenus }

	public enum FileMenuStyle { Default, ApplicationMenu2010 }

	public enum ToolbarStyle { Default, WindowsXP, Office2007 }

	/// <summary>
	/// Only None is defined in this stub, whereas the real flags enumeration has further options to
	/// combine.
	/// </summary>
	[Flags]
	public enum RuntimeCustomizationOptions { None = 0 }

	public enum RibbonDisplayMode { Full, TabsOnly, HideAll, Expanded, Maximized, Minimized, MinimizedWithTabs }

	public enum StateButtonMenuDisplayStyle { DisplayCheckmark, DisplayToolImage }

	public enum StateButtonToolbarDisplayStyle { Button, Glyph }

	public enum GrabHandleStyle { Default, None }

	public enum RibbonToolSize { Default, ImageOnly, Normal, Large }

	public enum DropDownArrowStyle { Default, Standard, Segmented, SegmentedStateButton, SplitButton, InToolArea }

	/// <summary>Ids of the properties whose change the toolbars manager reports.</summary>
	public enum PropertyIds { DisplayMode, DisplayStyle, SelectedTab }

	public enum ToolbarChangeType { Added, Removed, ShowToolbarInDockingArea, HideToolbar }

	public enum RibbonCustomizationType { Ribbon, QuickAccessToolbar }
}
