/*
 * Builds a menu action that turns searching back on for one termbase. It makes the same call as
 * the disable action, passing true instead of false.
 */
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.TermbasesView
{
    internal partial class EnableTermbaseDynamicAction : AbstractDynamicAction
    {
        /// <summary>
        /// Each instance gets its own GUID id and keeps the termbase status that Execute acts on.
        /// </summary>
        public EnableTermbaseDynamicAction(TermbaseStatus tb) : base(System.Guid.NewGuid().ToString(), PluginResources.Menu_TermbaseEnable_Name)
        {
            termbase = tb;
            Icon = PluginResources.Termbase_Enable_Icon;
        }

        public override void Execute()
        {
            // NOTE: When used locally from the Studio Editor solution, then we can use directly the MultiTerm Services
            ITermbaseService termbaseService = MultiTermServices.TermbaseService;
            // The true argument includes this termbase in searches again.
            termbaseService.SearchEnableTermbase(termbase, true);
        }
    }
}
