/*
 * Builds a menu action that deletes one termbase after the user confirms a yes/no question.
 * External callers supply the termbase service through a window's service context, and local
 * callers use the global service. Both paths then close the termbase, delete it and activate
 * another termbase if any remain.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.TermbasesView
{
    internal partial class DeleteTermbaseDynamicAction : AbstractDynamicAction
    {
        public DeleteTermbaseDynamicAction(TermbaseStatus tb) : base(System.Guid.NewGuid().ToString(), PluginResources.Menu_TermbaseDelete_Name)
        {
            termbase = tb;
            Icon = PluginResources.termbase_delete_icon;
            // Only local termbases enable the action. The value is read once here, so later
            // changes to Local do not update it.
            Enabled = termbase.Information.Local;
        }

        /// <summary>
        /// To be used by the other plugins.
        /// </summary>
        public void ExecuteExternal(IStudioWindow window)
        {
            DoExecute(window.ServiceContext.GetService<ITermbaseService>(), termbase);
        }

        public override void Execute()
        {
            // NOTE: When used locally from the Studio Editor solution, then we can use directly the MultiTerm Services
            ITermbaseService termbaseService = MultiTermServices.TermbaseService;
            DoExecute(termbaseService, termbase);
        }

        private static void DoExecute(ITermbaseService termbaseService, TermbaseStatus termbase)
        {
            // The termbase's display name fills the placeholder in the localized confirmation
            // text.
            string message = string.Format(ResourceLibrary.GetString("Ask_Delete_Termbase"), termbase.Information.Name);
            // No owner window is passed. Any answer other than Yes leaves the termbase untouched.
            if (DialogResult.Yes == GlobalServices.MessageService.AskYesNoQuestion((IWin32Window)null, message))
            {
                // The termbase is closed before it is deleted, so the deletion acts on a termbase
                // that is no longer open.
                termbaseService.CloseTermbase(termbase);
                termbaseService.DeleteTermbase(termbase);
                // If three termbases remain after the deletion, the one at index zero becomes
                // active. If none remain, nothing is activated.
                if (termbaseService.Termbases.Count > 0)
                {
                    termbaseService.ActivateTermbase(termbaseService.Termbases[0]);
                }
            }
        }
    }
}
