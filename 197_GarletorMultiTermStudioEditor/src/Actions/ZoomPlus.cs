/*
 * Defines two zoom-in commands for the editor view that do the same thing: each asks the term
 * service to change the zoom by +10. One is a small button in the zoom group of the view ribbon
 * and the other a large entry in the view menu. Both use Ctrl+Plus on the numeric keypad and are
 * disabled when ActiveTermbaseCondition fails.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Editor.Actions
{
    /// <summary>
    /// The ribbon copy. Its id differs from the menu copy so that both can be registered together.
    /// </summary>
    [StaticActionAttribute(Id = "MultiTerm.Studio.ZoomPlusActionView",
    Name = "Menu_Zoom_Plus_Name",
    Description = "Menu_Zoom_Plus_Description",
    Icon = "Zoom_Plus_Icon",
    Category = "Category_TermEditor",
    TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SDLMTStudioView,
    TargetCommandBarSiteId = "MultiTerm.Studio.EditorView",
    Size = ActionSize.S),
    Shortcut(Keys.Control | Keys.Add),
    ConditionAttribute(typeof(ActiveTermbaseCondition), ConditionResult.Disable),
    RibbonTabLocationAttribute(Path = "viewRibbon/MultiTerm.Studio.ZoomRibbonGroup")]
    class ZoomPlusActionView : AbstractStaticAction
    {
        public override void Execute()
        {
            // Uses the window's service context, so only this window's editor changes zoom.
            ITermService termBaseActionService = Window.ServiceContext.GetService<ITermService>();

            // Passes a step of +10, the opposite of ZoomMinus's -10, so the two commands step the
            // zoom by the same amount.
            termBaseActionService.ChangeZoom(10);
        }
    }
    /// <summary>
    /// The menu copy, identical except for its id, its large size and its menu location. Keep its
    /// step in line with the ribbon copy.
    /// </summary>
    [StaticActionAttribute(Id = "MultiTerm.Studio.ZoomPlusAction",
    Name = "Menu_Zoom_Plus_Name",
    Description = "Menu_Zoom_Plus_Description",
    Icon = "Zoom_Plus_Icon",
    Category = "Category_TermEditor",
    TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SDLMTStudioView,
    TargetCommandBarSiteId = "MultiTerm.Studio.EditorView",
    Size = ActionSize.L),
    Shortcut(Keys.Control | Keys.Add),
    ConditionAttribute(typeof(ActiveTermbaseCondition), ConditionResult.Disable),
    MenuLocationAttribute(Path = "view")]
    class ZoomPlusAction : AbstractStaticAction
    {
        public override void Execute()
        {
            // Same service lookup and step as the ribbon copy, so the menu entry zooms in by the
            // same amount.
            ITermService termBaseActionService = Window.ServiceContext.GetService<ITermService>();

            termBaseActionService.ChangeZoom(10);
        }
    }
}
