using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using System.Windows.Forms;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using static Garletor.MultiTerm.Studio.Common.MultiTermServices;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Editor.Actions
{
    [StaticAction(Id = "MultiTerm.Studio.SwapLanguageAction",
        Name = "Menu_Swap_Language_Name",
        Description = "Menu_Swap_Language_Description",
        Icon = "Swap_Language_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = Desktop.Platform.CommandBars.PluginTargetCommandBarSiteType.ListView,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView")]
    [Shortcut(Keys.Control | Keys.I)]
    [Condition(typeof(ActiveTermbaseCondition))]
    class SwapLanguageAction : AbstractStaticAction
    {
        public override void Execute()
        {
            ITermbaseService service = Window.ServiceContext.GetService<ITermbaseService>();

            // Only the first termbase whose information is marked active is changed, because the
            // loop stops after it. If no termbase is active, nothing happens.
            foreach (Core.Common.DataContainers.TermbaseStatus status in service.Termbases)
            {
                if (status.Information.Active)
                { 
                    // When the current target index is flagged TargetOnly, the old source is used
                    // in its place. In that case SetIndices receives the old source as both the
                    // new source and the new target.
                    IIndex target = status.Target.TargetOnly ? status.Source : status.Target;

                    service.SetIndices(target, status.Source); //source gets set to target and target gets set to source
                    
                    break;
                }
            }
        }
    }
}
