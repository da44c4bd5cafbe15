using System;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Options of the shell's folder browser (the BIF_ flags of SHBrowseForFolder).
	/// </summary>
	[Flags]
	public enum BrowseFlags : int
	{
		ReturnOnlyFSDirs = 0x00000001,
		DontGoBelowDomain = 0x00000002,
		ShowStatusText = 0x00000004,
		ReturnFSancestors = 0x00000008,
		EditBox = 0x00000010,
		Validate = 0x00000020,
		NewDialogStyle = 0x00000040,
		BrowseIncludeURLs = 0x00000080,
		AddUsageHint = 0x00000100,
		NoNewFolderButton = 0x00000200,
		BrowseForComputer = 0x00001000,
		BrowseForPrinter = 0x00002000,
		IncludeFiles = 0x00004000,
		ShowShareable = 0x00008000,
	}
}
