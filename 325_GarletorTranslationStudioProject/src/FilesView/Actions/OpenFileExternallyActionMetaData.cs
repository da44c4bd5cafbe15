/*
 * Describes the open-file-externally command to the command bar framework: a fixed id, localized
 * text, tooltip and icon, and a medium size. It places the command in the files view list command
 * bar and names OpenFileExternallyAction as the type carrying its behaviour, with no extra
 * locations.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions;

internal class OpenFileExternallyActionMetaData : IActionMetaData
{
    public string Id => "FilesView_FileListViewPart_OpenFileExternally";

    public string Text => StringResources.OpenFileExternally_Name;

    public string TooltipText => StringResources.OpenFileExternally_Description;

    public Icon Icon => ImageResources.OpenFileExternallyAction_Icon;

    public ActionSize Size => ActionSize.Medium;

    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ListView;

    /// <summary>
    /// nameof yields the plain string "FilesView", used as the id of the site this command attaches
    /// to.
    /// </summary>
    public string TargetCommandBarSiteId => nameof(FilesView);

    public string Category => StringResources.Category_Files;

    public bool CanChangeShortcut => true;

    public bool VisibleToUsers => true;

    public System.Type ActionType => typeof(OpenFileExternallyAction);

    public IEnumerable<IActionLocation> Locations => Enumerable.Empty<IActionLocation>();
}
