/*
 * Opens editing for the selected catalogue objects of the current type through the handler that
 * the factory returns for that type, and raises a change notification once Edit returns. Unlocked
 * stays false from the start of the call until the finally block restores it, whether or not Edit
 * throws.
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
    /// Ctrl+Alt+E; enabled according to CanEditCondition.
    /// </summary>
    [ShortcutAttribute(Keys.E | Keys.Control | Keys.Alt)]
    [StaticAction(Id = "MultiTerm.Studio.CatalogueEditAction", Category = "Category_Catalogue",
        Name = "Catalogue_Edit_Name", Description = "Catalogue_Edit_Description",
        Icon = "edit_icon", TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.CatalogueView", Size = ActionSize.Large)]
    [Condition(typeof(CanEditCondition), ConditionResult.Enable)]
    [RibbonTabLocation(Path = "MultiTerm.Studio.HomeRibbon/MultiTerm.Studio.MTActionsRibbonGroup")]
    class CatalogueEditAction : GenericCatalogueAction
    {
        public override void Execute()
        {
            _CatalogueService.Unlocked = false;
            try
            {
                var catalogueObject = CatalogueObjectFactory.FromId(_CatalogueService.CurrentType);
                // Only the termbase service is assigned here; the handler's CatalogueService is
                // left as the factory created it.
                catalogueObject.TermbaseService = _TermbaseService;
                catalogueObject.Edit(_CatalogueService.CurrentTermbase, _CatalogueService.CurrentObjects);
                _CatalogueService.NotifyObjectChange();
            }
            finally
            {
                _CatalogueService.Unlocked = true;
            }
        }
    }
}
