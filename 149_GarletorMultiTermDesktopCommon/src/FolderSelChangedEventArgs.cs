using System;

namespace Garletor.MultiTerm.Desktop.Common
{
    /// <summary>
    /// Tells which folder a folder browser now has selected.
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
