/*
 * Swaps the catalogue's languages by looking up the catalogue service from the action's window on
 * each execution and delegating to SwapLanguage.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Catalogue.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Catalogue.Actions
{
    [ShortcutAttribute(Keys.I | Keys.Control)]
    [StaticAction(Id = "MultiTerm.Studio.CatalogueSwapLanguagesAction", Category = "Category_Catalogue",
    Name = "Menu_Swap_Language_Name", Description = "Menu_Swap_Language_Description",
    Icon = "swap_icon", TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
    TargetCommandBarSiteId = "MultiTerm.Studio.CatalogueView")]
    [Condition(typeof(ActiveCatalogueTermbaseCondition), ConditionResult.Enable)]
    class SwapLanguageAction : AbstractStaticAction
    {
        public override void Execute()
        {
            var catalogService = Window.ServiceContext.GetService<ICatalogueService>();
            catalogService.SwapLanguage();
        }
    }
}
