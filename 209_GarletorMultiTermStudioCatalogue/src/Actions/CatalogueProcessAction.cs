/*
 * Runs the type-specific Process operation on the selected catalogue objects of the current
 * termbase, then notifies listeners that the objects changed. Unlocked is set false first and
 * always reset in finally, so a failing Process still releases it.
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
    /// Ctrl+Alt+P; CanProcessCondition controls when it is enabled.
    /// </summary>
    [ShortcutAttribute(Keys.P | Keys.Control | Keys.Alt)]
    [StaticAction(Id = "MultiTerm.Studio.CatalogueProcessAction", Category = "Category_Catalogue",
        Name = "Catalogue_Process_Name", Description = "Catalogue_Process_Description",
        Icon = "process_icon", TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.CatalogueView", Size = ActionSize.Large)]
    [Condition(typeof(CanProcessCondition), ConditionResult.Enable)]
    [RibbonTabLocation(Path = "MultiTerm.Studio.HomeRibbon/MultiTerm.Studio.MTActionsRibbonGroup")]
    class CatalogueProcessAction : GenericCatalogueAction
    {
        public override void Execute()
        {
            _CatalogueService.Unlocked = false;
            try
            {
                // CurrentType is read at execution time, so the handler matches the object type
                // the view shows when the command fires.
                var catalogueObject = CatalogueObjectFactory.FromId(_CatalogueService.CurrentType);
                catalogueObject.TermbaseService = _TermbaseService;
                catalogueObject.Process(_CatalogueService.CurrentTermbase, _CatalogueService.CurrentObjects);
                // Reached only when Process completes without an exception.
                _CatalogueService.NotifyObjectChange();
            }
            finally
            {
                _CatalogueService.Unlocked = true;
            }
        }
    }
}
