/*
 * Describes the open-for-sign-off command to the command bar framework with localized text,
 * tooltip and icon, and places it in the files view list command bar. It names
 * OpenForSignOffAction as its behaviour type and declares no extra locations.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions;

internal class OpenForSignOffActionMetaData : IActionMetaData
{
    public string Id => nameof(OpenForSignOffAction);

    public string Text => StringResources.OpenForSignOff_Name;

    public string TooltipText => StringResources.OpenForSignOff_Description;

    public Icon Icon => ImageResources.OpenForSignOffAction_Icon;

    /// <summary>
    /// Medium, like review, whereas the translation command uses Large.
    /// </summary>
    public ActionSize Size => ActionSize.Medium;

    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ListView;

    public string TargetCommandBarSiteId => nameof(FilesView);

    public string Category => StringResources.Category_Files;

    public bool CanChangeShortcut => true;

    public bool VisibleToUsers => true;

    public System.Type ActionType => typeof(OpenForSignOffAction);

    public IEnumerable<IActionLocation> Locations => Enumerable.Empty<IActionLocation>();
}
