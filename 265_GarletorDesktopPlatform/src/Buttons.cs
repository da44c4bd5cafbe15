using System;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Buttons is a bit-mask representing the buttons that can be shown in a message.
	/// You can combine multiple Buttons values to show multiple buttons.
	/// </summary>
	[Flags]
	public enum Buttons
	{
		/// <summary>
		/// The OK button.
		/// </summary>
		OK				= 0x00000001,
		/// <summary>
		/// The Ignore All button.
		/// </summary>
		IgnoreAll		= 0x00000002,
		/// <summary>
		/// The Cancel button.
		/// </summary>
		Cancel			= 0x00000004,
		/// <summary>
		/// The Help button.
		/// </summary>
		Help			= 0x00000008,
		/// <summary>
		/// The Yes button.
		/// </summary>
		Yes				= 0x00000010,
		/// <summary>
		/// The No button.
		/// </summary>
		No				= 0x00000020,
		/// <summary>
		/// The Yes To All button.
		/// </summary>
		YesToAll		= 0x00000040,
		/// <summary>
		/// The No To All button.
		/// </summary>
		NoToAll			= 0x00000080,
		/// <summary>
		/// The Close button.
		/// </summary>
		Close			= 0x00000100,
		/// <summary>
		/// The Apply button.
		/// </summary>
		Apply			= 0x00000200,
		/// <summary>
		/// The Add Reference File button.
		/// </summary>
		AddReferenceFile	= 0x00000400,
		/// <summary>
		/// The Add Source File button.
		/// </summary>
		AddSourceFile	= 0x00000800,
		/// <summary>
		/// The OK, Ignore All and Cancel buttons.
		/// </summary>
		OKIgnoreAllCancel	= OK | IgnoreAll | Cancel,
		/// <summary>
		/// The OK and Help buttons.
		/// </summary>
		OKHelp			= OK | Help,
		/// <summary>
		/// The Add Reference File and Add Source File buttons.
		/// </summary>
		AddReferenceFileAddSourceFile	= AddReferenceFile | AddSourceFile,
		/// <summary>
		/// The Close and Help buttons.
		/// </summary>
		CloseHelp		= Close | Help,
		/// <summary>
		/// The OK and Cancel buttons.
		/// </summary>
		OKCancel		= OK | Cancel,
		/// <summary>
		/// The OK, Cancel and Help buttons.
		/// </summary>
		OKCancelHelp	= OK | Cancel | Help,
		/// <summary>
		/// The Yes and No buttons.
		/// </summary>
		YesNo			= Yes | No,
		/// <summary>
		/// The Yes, No and Cancel buttons.
		/// </summary>
		YesNoCancel		= Yes | No | Cancel,
		/// <summary>
		/// The Yes, No, Cancel and Help buttons.
		/// </summary>
		YesNoCancelHelp	= Yes | No | Cancel | Help,
		/// <summary>
		/// The Yes, No, Yes To All and No To All buttons.
		/// </summary>
		YesNoYesToAllNoToAll	= Yes | No | YesToAll | NoToAll,
		/// <summary>
		/// The Yes, No, Yes To All, No To All and Cancel buttons.
		/// </summary>
		YesNoYesToAllNoToAllCancel	= Yes | No | YesToAll | NoToAll | Cancel
	}
}
