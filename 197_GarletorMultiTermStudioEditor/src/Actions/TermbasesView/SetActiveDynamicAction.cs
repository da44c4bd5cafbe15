/*
 * Builds a menu action that makes one termbase the active one through the global termbase service.
 * It makes the same activation call that the import and delete actions use.
 */
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.TermbasesView
{
    internal partial class SetActiveDynamicAction : AbstractDynamicAction
    {
        /// <summary>
        /// A fresh GUID string is used as the id for each instance, and the given termbase status
        /// is kept for Execute.
        /// </summary>
        public SetActiveDynamicAction(TermbaseStatus tb) : base(System.Guid.NewGuid().ToString(), PluginResources.Menu_TermbaseSetActive_Name)
        {
            termbase = tb;
            Icon = PluginResources.Termbase_Selected_Icon;
        }

        public override void Execute()
        {
            // NOTE: When used locally from the Studio Editor solution, then we can use directly the MultiTerm Services
            ITermbaseService termbaseService = MultiTermServices.TermbaseService;
            // Activation is unconditional, and no check is made whether the termbase is already
            // active.
            termbaseService.ActivateTermbase(termbase);
        }
    }
}
