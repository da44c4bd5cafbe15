/*
 * Loads a catalogue object of the current type into the current termbase through the factory's
 * handler, then signals that the catalogue objects changed. The Unlocked flag is false while Load
 * runs and is restored in finally.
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
    /// Ctrl+Alt+L, enabled through CanLoadCondition.
    /// </summary>
    [ShortcutAttribute(Keys.L | Keys.Control | Keys.Alt)]
    [StaticAction(Id = "MultiTerm.Studio.CatalogueLoadAction", Category = "Category_Catalogue",
        Name = "Catalogue_Load_Name", Description = "Catalogue_Load_Description",
        Icon = "load_icon", TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.CatalogueView", Size = ActionSize.Large)]
    [Condition(typeof(CanLoadCondition), ConditionResult.Enable)]
    [RibbonTabLocation(Path = "MultiTerm.Studio.HomeRibbon/MultiTerm.Studio.MTActionsRibbonGroup")]
    class CatalogueLoadAction : GenericCatalogueAction
    {
        public override void Execute()
        {
            _CatalogueService.Unlocked = false;
            try
            {
                var catalogueObject = CatalogueObjectFactory.FromId(_CatalogueService.CurrentType);
                // Load takes only the termbase, with no selection, and neither service property is
                // set on the handler before this call.
                catalogueObject.Load(_CatalogueService.CurrentTermbase);
                // Skipped if Load throws.
                _CatalogueService.NotifyObjectChange();
            }
            finally
            {
                _CatalogueService.Unlocked = true;
            }
        }
    }
}
