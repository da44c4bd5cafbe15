/*
 * Defines two zoom-out commands for the editor view that do the same thing: each asks the term
 * service to change the zoom by -10. They differ only in where they appear, a small button in the
 * zoom group of the view ribbon and a large entry in the view menu. Both use Ctrl+Minus on the
 * numeric keypad and are disabled when ActiveTermbaseCondition fails.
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
    /// The ribbon copy of the command. Its id must stay distinct from the menu copy, because both
    /// are registered side by side.
    /// </summary>
    [StaticActionAttribute(Id = "MultiTerm.Studio.ZoomMinusActionView",
    Name = "Menu_Zoom_Minus_Name",
    Description = "Menu_Zoom_Minus_Description",
    Icon = "Zoom_Minus_Icon",
    Category = "Category_TermEditor",
    TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SDLMTStudioView,
    TargetCommandBarSiteId = "MultiTerm.Studio.EditorView",
    Size = ActionSize.S),
    Shortcut(Keys.Control | Keys.Subtract),
    ConditionAttribute(typeof(ActiveTermbaseCondition), ConditionResult.Disable),
    RibbonTabLocationAttribute(Path = "viewRibbon/MultiTerm.Studio.ZoomRibbonGroup")]
    class ZoomMinusActionView : AbstractStaticAction
    {
        public override void Execute()
        {
            // The service comes from the window's own context, so only the editor in this window
            // is zoomed.
            ITermService termBaseActionService = Window.ServiceContext.GetService<ITermService>();

            // Passes a step of -10; ZoomPlus uses +10, so one press of each cancels out.
            termBaseActionService.ChangeZoom(-10);
        }
    }

    /// <summary>
    /// The menu copy, identical except for its id, its large size and its menu location. A change
    /// to the zoom step has to be made in both classes.
    /// </summary>
    [StaticActionAttribute(Id = "MultiTerm.Studio.ZoomMinusAction",
    Name = "Menu_Zoom_Minus_Name",
    Description = "Menu_Zoom_Minus_Description",
    Icon = "Zoom_Minus_Icon",
    Category = "Category_TermEditor",
    TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SDLMTStudioView,
    TargetCommandBarSiteId = "MultiTerm.Studio.EditorView",
    Size = ActionSize.L),
    Shortcut(Keys.Control | Keys.Subtract),
    ConditionAttribute(typeof(ActiveTermbaseCondition), ConditionResult.Disable),
    MenuLocationAttribute(Path = "view")]
    class ZoomMinusAction : AbstractStaticAction
    {
        public override void Execute()
        {
            // Same call as the ribbon copy, so both entries zoom out by the same step.
            ITermService termBaseActionService = Window.ServiceContext.GetService<ITermService>();

            termBaseActionService.ChangeZoom(-10);
        }
    }
}
