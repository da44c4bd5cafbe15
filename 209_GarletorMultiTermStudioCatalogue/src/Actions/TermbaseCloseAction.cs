/*
 * Closes the termbase selected in the catalogue, but only after the term service agrees to close
 * that termbase's term windows. Execute resolves the three services from the action's own window,
 * while ExecuteExternal takes any window, so other code can run the same close. Both paths end in
 * the static DoExecute.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Catalogue.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Catalogue.Actions
{
    /// <summary>
    /// Ctrl+Alt+B; enabled according to CanCloseTermbaseCondition.
    /// </summary>
    [ShortcutAttribute(Keys.B | Keys.Control | Keys.Alt)]
    [StaticAction(Id = "MultiTerm.Studio.CatalogueTermbaseCloseAction", Category = "Category_Catalogue",
    Name = "Catalogue_TermbaseClose_Name", Description = "Catalogue_TermbaseClose_Description",
    Icon = "termbase_close_icon", TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
    TargetCommandBarSiteId = "MultiTerm.Studio.CatalogueView")]
    [Condition(typeof(CanCloseTermbaseCondition), ConditionResult.Enable)]
    public class TermbaseCloseAction : AbstractStaticAction
    {
        /// <summary>
        /// Resolves the services from the given window's service context instead of the action's
        /// Window property.
        /// </summary>
        public void ExecuteExternal(IStudioWindow window)
        {
            DoExecute(window.ServiceContext.GetService<ITermbaseService>(), window.ServiceContext.GetService<ITermService>(), window.ServiceContext.GetService<ICatalogueService>());
        }
        public override void Execute()
        {
            var termbaseService = Window.ServiceContext.GetService<ITermbaseService>();
            var termService = Window.ServiceContext.GetService<ITermService>();
            var catalogService = Window.ServiceContext.GetService<ICatalogueService>();
            DoExecute(termbaseService, termService, catalogService);
        }

        /// <summary>
        /// Static, so its result depends only on the services passed in.
        /// </summary>
        private static void DoExecute(ITermbaseService termbaseService, ITermService termService, ICatalogueService catalogService)
        {
            var selected = catalogService.CurrentTermbase;
            // When RequestCloseTermWindows returns false, the termbase stays open and nothing else
            // happens.
            if (!(termService.RequestCloseTermWindows(selected.Termbase))) return;
            termbaseService.CloseTermbase(selected);
        }
    }
}
