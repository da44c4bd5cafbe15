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
        Id = "MultiTerm.Studio.CatalogueCopyAction",
        Name = "Catalogue_Copy_Name",
        Description = "Catalogue_Copy_Description",
        Icon = "copy_icon",
        Category = "Category_Catalogue",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.UserControl,
        TargetCommandBarSiteId = "MultiTerm.Studio.CatalogueView",
        Size = ActionSize.LargeWithText)]
    [Shortcut(Keys.Control | Keys.Alt | Keys.U)]
    [Condition(typeof(CanCopyCondition), ConditionResult.Disable)]

    //Location on Ribbon
    [RibbonTabLocation(Path = "MultiTerm.Studio.HomeRibbon/MultiTerm.Studio.MTActionsRibbonGroup")]

    internal class CatalogueCopyAction : GenericCatalogueAction
    {
        /// <summary>
        /// Copies the currently selected objects within the current termbase while the catalogue is
        /// locked. Unlocked is set again even when Copy throws.
        /// </summary>
        public override void Execute()
        {
            // block all updates while we do this
            _CatalogueService.Unlocked = false;
            try
            {
                // The handler follows the current type, so the selected objects must match that type.
                ICatalogueObject catalogueObject = CatalogueObjectFactory.FromId(_CatalogueService.CurrentType);
                catalogueObject.Copy(_CatalogueService.CurrentTermbase, _CatalogueService.CurrentObjects);

                //update the object area
                _CatalogueService.NotifyObjectChange();
            }
            finally
            {
                // Unlocking fires the condition refresh that re-enables commands after the copy.
                _CatalogueService.Unlocked = true;
            }
        }
    }
}
