using System;

namespace Garletor.Desktop.Common
{
	public delegate void FolderSelChangedEventHandler(object sender, FolderSelChangedEventArgs e);

	/// <summary>
	/// Tells which folder the user selected in a <see cref="ShellFolderBrowser"/>.
	/// </summary>
	public class FolderSelChangedEventArgs : EventArgs
	{
		public FolderSelChangedEventArgs(string curSelFolderPath)
		{
			CurSelFolderPath = curSelFolderPath;
		}

		public string CurSelFolderPath { get; private set; }
	}
}
