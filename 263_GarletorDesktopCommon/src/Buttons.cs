/*
 * Bit flags naming dialog buttons, each a distinct power of two so that several fit in one short
 * value and can be tested one by one; the named combinations below are unions of them.
 */
using System;

namespace Garletor.Desktop.Common
{
	[Flags]
	public enum Buttons : short
	{
		OK						= 0x00001,
		IgnoreAll				= 0x00002,
		Cancel					= 0x00004,
		Help					= 0x00008,
		Yes						= 0x00010,
		No						= 0x00020,
		YesToAll				= 0x00040,
		NoToAll					= 0x00080,
		
		OKIgnoreAllCancel		= OK | IgnoreAll | Cancel,
		OKHelp					= OK | Help,
		OKCancel				= OK | Cancel,
		OKCancelHelp			= OK | Cancel | Help,
		YesNo					= Yes | No,
		YesNoCancel				= Yes | No | Cancel,
		YesNoCancelHelp			= Yes | No | Cancel | Help,
		YesNoYesToAllNoToAll	= Yes | No | YesToAll | NoToAll,
		YesNoYesToAllNoToAllCancel = Yes | No | YesToAll | NoToAll | Cancel
	}
}
