/*
 * Declares a catalogue-view command, bound to Ctrl+Alt+A and placed in a Home ribbon group, that
 * activates the selected objects of the current catalogue type in the current termbase.
 * CanActivateCondition decides when the command is enabled. Execute builds an object for the
 * current type and activates the selection, with the catalogue service's Unlocked flag cleared
 * around the work.
 */
using System.Windows.Forms;

using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Studio.Catalogue.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Catalogue.ObjectTypes;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.MultiTerm.Studio.Catalogue.Actions
{
    [StaticAction(
       Id = "MultiTerm.Studio.CatalogueActivateAction",
       Name = "Catalogue_Activate_Name",
       Description = "Catalogue_Activate_Description",
       Icon = "activate_icon",
       Category = "Category_Catalogue",
       TargetCommandBarSiteType = PluginTargetCommandBarSiteType.UserControl,
       TargetCommandBarSiteId = "MultiTerm.Studio.CatalogueView",
       Size = ActionSize.LargeWithText
   )]
    [Shortcut(Keys.Control | Keys.Alt | Keys.A)]
    [Condition(typeof(CanActivateCondition), ConditionResult.Disable)]

    //Location on Ribbon
    [RibbonTabLocation(Path = "MultiTerm.Studio.HomeRibbon/MultiTerm.Studio.MTActionsRibbonGroup")]

    internal class CatalogueActivateAction : GenericCatalogueAction
    {
        /// <summary>
        /// Unlocked is cleared first, so conditions that check it disable their commands during
        /// activation. It is set again even when Activate throws.
        /// </summary>
        public override void Execute()
        {
            _CatalogueService.Unlocked = false;
            try
            {
                // The factory resolves an object implementation from the current type id, and
                // Activate then gets the current termbase and the current selection.
                ICatalogueObject catalogueObject = CatalogueObjectFactory.FromId(_CatalogueService.CurrentType);
                catalogueObject.Activate(_CatalogueService.CurrentTermbase, _CatalogueService.CurrentObjects);

                // Reached only if Activate returns normally, so a failed activation sends no
                // change notice.
                _CatalogueService.NotifyObjectChange();
            }
            finally
            {
                _CatalogueService.Unlocked = true;
            }
        }

    }
}
