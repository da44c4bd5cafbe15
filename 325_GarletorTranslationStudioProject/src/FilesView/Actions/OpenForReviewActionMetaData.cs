/*
 * Describes the open-for-review command to the command bar framework with localized text, tooltip
 * and icon, a medium size and a place in the files view list command bar. It names
 * OpenForReviewAction as its behaviour type, with no extra locations.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions;

internal class OpenForReviewActionMetaData : IActionMetaData
{
    /// <summary>
    /// nameof makes the id "OpenForReviewAction", so renaming that class also changes the id.
    /// </summary>
    public string Id => nameof(OpenForReviewAction);

    public string Text => StringResources.OpenForReview_Name;
            
    public string TooltipText => StringResources.OpenForReview_Description;

    public Icon Icon => ImageResources.OpenForReviewAction_Icon;

    public ActionSize Size => ActionSize.Medium;

    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ListView;

    public string TargetCommandBarSiteId => nameof(FilesView);

    public string Category => StringResources.Category_Files;

    public bool CanChangeShortcut => true;

    public bool VisibleToUsers => true;

    public System.Type ActionType => typeof(OpenForReviewAction);

    public IEnumerable<IActionLocation> Locations => Enumerable.Empty<IActionLocation>();
}
