using System;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// ActionProperties is a bit-mask represnting all the different properties an action supports.
	/// You can combine multiple ActionProperties values to indicate multiple supported properties.
	/// </summary>
	[Flags]
	public enum ActionProperties
	{
		/// <summary>
		/// No action properties are supported.
		/// </summary>
		None			= 0x00000000,
		/// <summary>
		/// The action supports the Text property.
		/// </summary>
		Text			= 0x00000001,
		/// <summary>
		/// The action supports the ToolTipText property.
		/// </summary>
		ToolTipText		= 0x00000002,
		/// <summary>
		/// The action supports the Icon property.
		/// </summary>
		Icon			= 0x00000004,
		/// <summary>
		/// The action supports the Shortcuts property.
		/// </summary>
		Shortcuts		= 0x00000008,
		/// <summary>
		/// The action supports the Enabled property.
		/// </summary>
		Enabled			= 0x00000010,
		/// <summary>
		/// The action supports the Available property.
		/// </summary>
		Available		= 0x00000020,
		/// <summary>
		/// The action supports the Style property.
		/// </summary>
		Style			= 0x00000040,
		/// <summary>
		/// The action supports the Checked property.
		/// </summary>
		Checked			= 0x00000080,
		/// <summary>
		/// The action supports the ActionGroup property.
		/// </summary>
		ActionGroup		= 0x00000100,
		/// <summary>
		/// The action supports the ShowText property.
		/// </summary>
		ShowText		= 0x00000200,
		/// <summary>
		/// The action supports the PopupContainerId property.
		/// </summary>
		PopupControl	= 0x00000400,
		/// <summary>
		/// The action supports the Size property.
		/// </summary>
		Size			= 0x00000800,
		/// <summary>
		/// The action supports the FontColor property.
		/// </summary>
		FontColor		= 0x00001000,
		/// <summary>
		/// The action supports the BackgroundColor property.
		/// </summary>
		BackgroundColor	= 0x00002000,
		/// <summary>
		/// The action supports the Bold property.
		/// </summary>
		Bold            = 0x00004000,
        /// <summary>
        /// The action supports the HoverBackgroundColor property.
        /// </summary>
        HoverBackgroundColor = 0x00008000,
        /// <summary>
		/// Indicates to the action to apply all the properties. When querying an action this means 
		/// that all the supported properties has been retrieved.
		/// </summary>
		All				= Text | ToolTipText | Icon | Shortcuts | Enabled | Available | Style | Checked | ActionGroup | ShowText | PopupControl | Size | FontColor | BackgroundColor | Bold | HoverBackgroundColor,

		/// <summary>
		/// The names the Windows Forms command bar items use for the properties above: the tool
		/// tip is the description, the shortcut keys are the shortcuts, visibility follows
		/// availability and the fixed size is the size.
		/// </summary>
		ToolTip			= ToolTipText,
		Description		= ToolTipText,
		Shortcut		= Shortcuts,
		ShortcutKeys	= Shortcuts,
		Visible			= Available,
		FixedSize		= Size
	}
}
