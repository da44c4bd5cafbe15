/*
 * Builds a menu action that closes one termbase captured at construction. Both entry points pass
 * their services and that termbase to one shared static routine. The plugin-facing entry point
 * resolves the termbase and term services from a window's service context, while the local Execute
 * uses the global MultiTerm services. The termbase is closed only after the term windows showing
 * it have been asked to close and have agreed.
 */
using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;


namespace Garletor.MultiTerm.Studio.Editor.Actions.TermbasesView
{
    [Condition(typeof(CanCloseTermbaseCondition))]
    public partial class CloseTermbaseDynamicAction : AbstractDynamicAction
    {
        /// <summary>
        /// A fresh GUID string is used as the action id for every instance, so actions built for
        /// different termbases never share an id.
        /// </summary>
        public CloseTermbaseDynamicAction(TermbaseStatus tb)
            : base(Guid.NewGuid().ToString(), PluginResources.Menu_TermbaseClose_Name)
        {
            termbase = tb;
            Icon = PluginResources.Termbase_Close_Icon;
        }

        /// <summary>
        /// To be used by the other plugins.
        /// </summary>
        public void ExecuteExternal(IStudioWindow window)
        {
            // Both services are resolved from the caller's window each time it runs, rather than
            // taken from the global services that Execute uses.
            DoExecute(window.ServiceContext.GetService<ITermbaseService>(), window.ServiceContext.GetService<ITermService>(), termbase);
        }

        public override void Execute()
        {
            // NOTE: When used locally from the Studio Editor solution, then we can use directly the MultiTerm Services
            ITermbaseService termbaseService = MultiTermServices.TermbaseService;
            ITermService termService = MultiTermServices.TermService;
            DoExecute(termbaseService, termService, termbase);
        }

        private static void DoExecute(ITermbaseService termbaseService, ITermService termService, TermbaseStatus termbase)
        {
            // When the term windows decline to close and the call returns false, the termbase
            // stays open and nothing else changes.
            if (termService.RequestCloseTermWindows(termbase.Termbase))
            {
                termbaseService.CloseTermbase(termbase);
            }
        }
    }
}
