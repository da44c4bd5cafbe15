/*
 * Applies the type-specific Update to the selected catalogue objects of the current termbase, then
 * raises a change notification. Unlocked is false for the whole call and set back in finally, so
 * an exception from the factory or from Update still restores it.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Catalogue.Conditions;
using Garletor.MultiTerm.Studio.Catalogue.ObjectTypes;

namespace Garletor.MultiTerm.Studio.Catalogue.Actions
{
    /// <summary>
    /// No shortcut is declared; CanUpdateCondition enables it, and it appears as a large ribbon
    /// button.
    /// </summary>
    [StaticAction(Id = "MultiTerm.Studio.CatalogueUpdateAction", Category = "Category_Catalogue",
        Name = "Catalogue_Update_Name", Description = "Catalogue_Update_Description",
        Icon = "update_icon", TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.CatalogueView", Size = ActionSize.Large)]
    [Condition(typeof(CanUpdateCondition), ConditionResult.Enable)]
    [RibbonTabLocation(Path = "MultiTerm.Studio.HomeRibbon/MultiTerm.Studio.MTActionsRibbonGroup")]
    class CatalogueUpdateAction : GenericCatalogueAction
    {
        public override void Execute()
        {
            _CatalogueService.Unlocked = false;
            try
            {
                var catalogueObject = CatalogueObjectFactory.FromId(_CatalogueService.CurrentType);
                // Only TermbaseService is assigned before Update.
                catalogueObject.TermbaseService = _TermbaseService;
                catalogueObject.Update(_CatalogueService.CurrentTermbase, _CatalogueService.CurrentObjects);
                // Skipped when Update throws.
                _CatalogueService.NotifyObjectChange();
            }
            finally
            {
                _CatalogueService.Unlocked = true;
            }
        }
    }
}
