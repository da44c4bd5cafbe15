/*
 * Deletes the catalogue objects selected in the catalogue view, using the handler that the object
 * factory returns for the view's current object type, then tells listeners that the objects
 * changed. The shared Unlocked flag is cleared for the whole operation and set back in the finally
 * block, so it is restored even if the factory or Delete throws.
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
    /// Bound to Ctrl+Alt+D and shown as a large ribbon button; CanDeleteCondition decides when it
    /// is enabled.
    /// </summary>
    [ShortcutAttribute(Keys.D | Keys.Control | Keys.Alt)]
    [StaticAction(Id = "MultiTerm.Studio.CatalogueDeleteAction", Category = "Category_Catalogue",
        Name = "Catalogue_Delete_Name", Description = "Catalogue_Delete_Description",
        Icon = "delete_icon", TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.CatalogueView", Size = ActionSize.Large)]
    [Condition(typeof(CanDeleteCondition), ConditionResult.Enable)]
    [RibbonTabLocation(Path = "MultiTerm.Studio.HomeRibbon/MultiTerm.Studio.MTActionsRibbonGroup")]
    class CatalogueDeleteAction : GenericCatalogueAction
    {
        public override void Execute()
        {
            _CatalogueService.Unlocked = false;
            try
            {
                var catalogueObject = CatalogueObjectFactory.FromId(_CatalogueService.CurrentType);
                // The handler gets both the termbase and the catalogue service before Delete runs
                // on the current termbase and selection.
                catalogueObject.TermbaseService = _TermbaseService;
                catalogueObject.CatalogueService = _CatalogueService;
                catalogueObject.Delete(_CatalogueService.CurrentTermbase, _CatalogueService.CurrentObjects);
                // Reached only when Delete returns normally; an exception skips the notification
                // but still runs the finally.
                _CatalogueService.NotifyObjectChange();
            }
            finally
            {
                _CatalogueService.Unlocked = true;
            }
        }
    }
}
