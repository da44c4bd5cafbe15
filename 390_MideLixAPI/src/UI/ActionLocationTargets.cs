using System;

namespace MideLix.API.UI
{
    /// <summary>
    /// The host's context menus that a plug-in's action can be added to; one bit a menu.
    /// </summary>
    [Flags]
    public enum ActionLocationTargets
    {
        Concordance = 1,
        Editor = 1 << 1,
        DocumentExplorer = 1 << 2,
        Spelling = 1 << 3,
        Translationmemory = 1 << 4,
        FileListView = 1 << 5,
        FolderTree = 1 << 6,
        ProjectView = 1 << 7
    }
}
