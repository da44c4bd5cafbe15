/*
 * Declares the catalogue-view command that creates a new object of the current catalogue type in
 * the current termbase. It is bound to Ctrl+Alt+C and shown in the same Home ribbon group as the
 * other catalogue actions, and CanCreateCondition decides when it is enabled. Execute clears
 * Unlocked, lets the factory-built object add itself, announces the change and unlocks in a
 * finally block.
 */
using System.Drawing;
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
        Id = "MultiTerm.Studio.CatalogueAddAction",
        Name = "Catalogue_Add_Name",
        Description = "Catalogue_Add_Description",
        Icon = "add_icon",
        Category = "Category_Catalogue",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.UserControl,
        TargetCommandBarSiteId = "MultiTerm.Studio.CatalogueView",
        Size = ActionSize.LargeWithText)]
    [Shortcut(Keys.Control | Keys.Alt | Keys.C)]
    [Condition(typeof(CanCreateCondition), ConditionResult.Disable)]

    //Location on Ribbon
    [RibbonTabLocation(Path = "MultiTerm.Studio.HomeRibbon/MultiTerm.Studio.MTActionsRibbonGroup")]

    internal class CatalogueAddAction : GenericCatalogueAction
    {
        /// <summary>
        /// Locks the catalogue, adds a new object of the current type, then notifies and unlocks.
        /// Unlocked is set again even when Add throws.
        /// </summary>
        public override void Execute()
        {
            // block all updates while we do this
            _CatalogueService.Unlocked = false;
            try
            {
                ICatalogueObject catalogueObject = CatalogueObjectFactory.FromId(_CatalogueService.CurrentType);
                // Of the actions here, only Add hands the object the termbase service before
                // calling it; Activate and Copy do not.
                catalogueObject.TermbaseService = this._TermbaseService;

                // Unlike Activate and Copy, Add is passed only the termbase and not the current
                // selection.
                catalogueObject.Add(_CatalogueService.CurrentTermbase);

                _CatalogueService.NotifyObjectChange();
            }
            finally
            {
                _CatalogueService.Unlocked = true;
            }
        }
    }
}
