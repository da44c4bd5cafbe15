/*
 * Describes the open-file-with command to the command bar framework with localized text, tooltip
 * and icon, a medium size and a place in the files view list command bar. It links the entry to
 * OpenFileWithAction and declares no extra locations.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions;

internal class OpenFileWithActioMetaDatan: IActionMetaData
{
    /// <summary>
    /// A literal string rather than nameof, so renaming the action class leaves this id unchanged.
    /// </summary>
    public string Id => "FilesView_FileListViewPart_OpenFileWith";

    public string Text => StringResources.OpenFileWith_Name;

    public string TooltipText => StringResources.OpenFileWith_Description;

    public Icon Icon => ImageResources.OpenFileWithAction_Icon;

    public ActionSize Size => ActionSize.Medium;

    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ListView;

    public string TargetCommandBarSiteId => nameof(FilesView);

    public string Category => StringResources.Category_Files;

    public bool CanChangeShortcut => true;

    public bool VisibleToUsers => true;

    public System.Type ActionType => typeof(OpenFileWithAction);

    public IEnumerable<IActionLocation> Locations => Enumerable.Empty<IActionLocation>();
}
