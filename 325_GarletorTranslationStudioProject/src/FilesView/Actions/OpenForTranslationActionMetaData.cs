/*
 * Describes the open-for-translation command to the command bar framework with localized text,
 * tooltip and icon, and a place in the files view list command bar. It names
 * OpenForTranslationAction as its behaviour type and declares no extra locations.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions;

internal class OpenForTranslationActionMetaData : IActionMetaData
{
    public string Id => nameof(OpenForTranslationAction);

    public string Text => StringResources.OpenForTranslation_Name;

    public string TooltipText => StringResources.OpenForTranslation_Description;

    public Icon Icon => ImageResources.OpenForTranslationAction_Icon;

    /// <summary>
    /// Large, the only such size among these file commands; review and sign-off use Medium.
    /// </summary>
    public ActionSize Size => ActionSize.Large;

    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ListView;

    public string TargetCommandBarSiteId => nameof(FilesView);

    public string Category => StringResources.Category_Files;

    public bool CanChangeShortcut => true;

    public bool VisibleToUsers => true;

    public System.Type ActionType => typeof(OpenForTranslationAction);

    public IEnumerable<IActionLocation> Locations => Enumerable.Empty<IActionLocation>();
}
