/*
 * Opens the hitlist view settings from a ribbon button on the hitlist view part. The action has no
 * condition or shortcut attribute and keeps no state of its own.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using static Garletor.MultiTerm.Studio.Common.MultiTermServices;

namespace Garletor.MultiTerm.Studio.Editor.Actions.HitlistView
{
    [StaticAction("MultiTerm.Studio.SetupHitlistAction",
        Name = "Menu_SetupHitlist_Name",
        Description = "Menu_SetupHitlist_Description",
        Icon = "Hitlist_Setup_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.HitlistViewPart"
    )]
    internal class SetupHitlistAction : AbstractStaticAction
    {
        /// <summary>
        /// Reaches the settings service through the fully qualified static MultiTermServices path,
        /// not through the window's service context like the other actions.
        /// </summary>
        public override void Execute()
        {
            // Show the hitlist view settings
            Studio.Common.MultiTermServices.SettingsService.ChangeHitlistViewSettings();
        }
    }
}
