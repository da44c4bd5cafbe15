namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions;

using Garletor.Platform.Interfaces.CommandBars;

using System;
using System.Collections.Generic;

/// <summary>
/// Metadata for the change file usage command in the files view.
/// </summary>
internal class ChangeFileUsageActionMetaData : IActionMetaData
{
    #region IActionMetaData Members

    /// <summary>
    /// Gets the project actions meta data ID
    /// </summary>
    public string Id
    {
        // This ID string is the key the action is registered under, so changing it breaks existing
        // bindings such as user-assigned shortcuts.
        get { return "FilesView_FileListViewPart_ChangeFileUsageAction"; }
    }

    /// <summary>
    /// Gets the project actions text
    /// </summary>
    public string Text
    {
        get { return StringResources.Change_File_Usage_Name; }
    }

    /// <summary>
    /// Gets the project actions tool tip text
    /// </summary>
    public string TooltipText
    {
        get { return StringResources.Change_File_Usage_Description; }
    }

    /// <summary>
    /// Gets the project actions icon
    /// </summary>
    public System.Drawing.Icon Icon
    {
        get { return ImageResources.ChangeFileUsageAction_Icon; }
    }

    /// <summary>
    /// Gets the project actions size
    /// </summary>
    public ActionSize Size
    {
        // The small size and the ControlPart site type below place the action as a small command
        // in the FilesView control part.
        get { return ActionSize.Small; }
    }

    /// <summary>
    /// Gets the project actions target command bar site type
    /// </summary>
    public PluginTargetCommandBarSiteType TargetCommandBarSiteType
    {
        get { return PluginTargetCommandBarSiteType.ControlPart; }
    }

    /// <summary>
    /// Gets the project actions target command bar site ID
    /// </summary>
    public string TargetCommandBarSiteId
    {
        // Must match the ID of the files view site, or the action is not shown there.
        get { return "FilesView"; }
    }

    /// <summary>
    /// Gets the project actions category
    /// </summary>
    public string Category
    {
        get { return StringResources.Category_Files; }
    }

    /// <summary>
    /// Gets a value indicating whether the user is allowed to set
    /// their own shortcut for this action
    /// </summary>
    public bool CanChangeShortcut
    {
        // Users may bind their own shortcut; that binding is stored against the ID above.
        get { return true; }
    }

    /// <summary>
    /// Gets a value indicating whether the action is visible to users
    /// </summary>
    public bool VisibleToUsers
    {
        get { return true; }
    }

    /// <summary>
    /// Gets the project actions interface type
    /// </summary>
    public Type ActionType
    {
        // Links this metadata to the action class the platform creates; it must stay in step with
        // the ID.
        get { return typeof(ChangeFileUsageAction); }
    }

    /// <summary>
    /// Gets a value indicating where the action is displayed in Studio
    /// </summary>
    public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

    #endregion
}
