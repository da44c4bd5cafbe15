using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions;

internal class FileListSelectAllActionMetadata : IActionMetaData
{
    #region IActionMetaData Members

    /// <summary>
    /// Id
    /// </summary>
    public string Id
    {
        // This ID string is the key the action is registered under; changing it breaks existing
        // bindings.
        get { return @"FileListSelectAllAction"; }
    }

    /// <summary>
    /// Text
    /// </summary>
    public string Text
    {
        // Text, tooltip and icon are left empty; the action is reached only through its fixed
        // Ctrl+A shortcut.
        get { return string.Empty; }
    }

    /// <summary>
    /// Tooltip text
    /// </summary>
    public string TooltipText
    {
        get { return string.Empty; }
    }

    /// <summary>
    /// Icon
    /// </summary>
    public System.Drawing.Icon Icon
    {
        get { return null; }
    }

    /// <summary>
    /// Size
    /// </summary>
    public ActionSize Size
    {
        get { return ActionSize.Default; }
    }

    /// <summary>
    /// Target command bar site type
    /// </summary>
    public PluginTargetCommandBarSiteType TargetCommandBarSiteType
    {
        get { return PluginTargetCommandBarSiteType.ControlPart; }
    }

    /// <summary>
    /// Target command bar site ID
    /// </summary>
    public string TargetCommandBarSiteId
    {
        get { return @"FilesView"; }
    }

    /// <summary>
    /// Category
    /// </summary>
    public string Category
    {
        get { return StringResources.Category_Files; }
    }

    /// <summary>
    /// Can the user set a shortcut key?
    /// </summary>
    public bool CanChangeShortcut
    {
        // The shortcut is fixed by the attribute on the action class and users cannot change it.
        get { return false; }
    }

    /// <summary>
    /// Be visible to users?
    /// </summary>
    public bool VisibleToUsers
    {
        get { return true; }
    }

    /// <summary>
    /// Action type
    /// </summary>
    public Type ActionType
    {
        get { return typeof(FileListSelectAllAction); }
    }

    /// <summary>
    /// Indicates where the action is to be displayed in Studio
    /// </summary>
    public IEnumerable<IActionLocation> Locations
    {
        get { return Enumerable.Empty<IActionLocation>(); }
    }

    #endregion
}
