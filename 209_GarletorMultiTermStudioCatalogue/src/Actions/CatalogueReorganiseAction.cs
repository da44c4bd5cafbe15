/*
 * Shows a modal reorganise dialog for the current termbase and then refreshes catalogue listeners.
 * This action does not touch the Unlocked flag or go through the object factory.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Catalogue.Conditions;
using Garletor.MultiTerm.Studio.Common;

namespace Garletor.MultiTerm.Studio.Catalogue.Actions
{
    /// <summary>
    /// Ctrl+Alt+R; placed in the termbase actions ribbon group at the default size rather than as a
    /// large button.
    /// </summary>
    [ShortcutAttribute(Keys.R | Keys.Control | Keys.Alt)]
    [StaticAction(Id = "MultiTerm.Studio.CatalogueReorganiseAction", Category = "Category_Catalogue",
        Name = "Catalogue_Reorganise_Name", Description = "Catalogue_Reorganise_Description",
        Icon = "reorganise_icon", TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.CatalogueView")]
    [Condition(typeof(CanReorganiseCondition), ConditionResult.Enable)]
    [RibbonTabLocation(Path = "MultiTerm.Studio.HomeRibbon/MultiTerm.Studio.MTTermbaseActionsRibbonGroup")]
    class CatalogueReorganiseAction : GenericCatalogueAction
    {
        public override void Execute()
        {
            // The current termbase is taken from the static MultiTermServices catalogue service,
            // and the termbase list from the injected termbase service.
            var form = new ReorganiseDialog
            {
                CurrentTermbase = MultiTermServices.CatalogueService.CurrentTermbase,
                Termbases = _TermbaseService.Termbases
            };
            form.ShowDialog();
            // Runs after ShowDialog returns, whatever DialogResult the dialog produced.
            _CatalogueService.NotifyObjectChange();
        }
    }
}
