/*
 * Creates a new termbase through the termbase handler from the object factory, whatever object
 * type the view currently shows, and then notifies catalogue listeners.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Studio.Catalogue.ObjectTypes;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Catalogue.Actions
{
    /// <summary>
    /// Ctrl+Alt+T; this action declares no Condition attribute.
    /// </summary>
    [ShortcutAttribute(Keys.T | Keys.Control | Keys.Alt)]
    [StaticAction(Id = "MultiTerm.Studio.CatalogueTermbaseCreateAction", Category = "Category_Catalogue",
        Name = "Catalogue_TermbaseCreate_Name", Description = "Catalogue_TermbaseCreate_Description",
        Icon = "termbase_new_icon", TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.CatalogueView")]
    class CatalogueTermbaseCreateAction : GenericCatalogueAction
    {
        public override void Execute()
        {
            var catalogueObject =
                CatalogueObjectFactory.FromId(tCatalogueObjectType.tcotTermbase);
            catalogueObject.TermbaseService = _TermbaseService;
            // Add receives null instead of the current termbase, and only the termbase service has
            // been assigned on the handler.
            catalogueObject.Add(null);
            _CatalogueService.NotifyObjectChange();
        }
    }
}
