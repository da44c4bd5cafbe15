/*
 * Deletes termbases by asking the object factory for the termbase handler, whatever object type
 * the view currently shows, and passing it the current termbase and the selected objects.
 * Enablement comes from CanDeleteTermbaseCondition, and the button sits in the termbase actions
 * ribbon group.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Catalogue.Conditions;
using Garletor.MultiTerm.Studio.Catalogue.ObjectTypes;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Catalogue.Actions
{
    /// <summary>
    /// Declares no shortcut key.
    /// </summary>
    [StaticAction(Id = "MultiTerm.Studio.CatalogueTermbaseDeleteAction", Category = "Category_Catalogue",
    Name = "Catalogue_TermbaseDelete_Name", Description = "Catalogue_TermbaseDelete_Description",
    Icon = "termbase_delete_icon", TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon, 
    TargetCommandBarSiteId = "MultiTerm.Studio.CatalogueView")]
    [Condition(typeof(CanDeleteTermbaseCondition), ConditionResult.Enable)]
    [RibbonTabLocation(Path = "MultiTerm.Studio.HomeRibbon/MultiTerm.Studio.MTTermbaseActionsRibbonGroup")]
    class CatalogueTermbaseDeleteAction : GenericCatalogueAction
    {
        public override void Execute()
        {
            var catalogueObject =
                CatalogueObjectFactory.FromId(tCatalogueObjectType.tcotTermbase);
            catalogueObject.TermbaseService = _TermbaseService;
            // Both services are assigned before Delete, as in the general catalogue delete action.
            catalogueObject.CatalogueService = _CatalogueService;
            catalogueObject.Delete(_CatalogueService.CurrentTermbase, _CatalogueService.CurrentObjects);
        }
    }
}
