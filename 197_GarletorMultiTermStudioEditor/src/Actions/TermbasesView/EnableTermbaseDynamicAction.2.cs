/*
 * Offers a menu action that turns searching back on for one termbase, held from construction. It
 * passes true to the shared termbase service's SearchEnableTermbase, and the disable action passes
 * false to the same method.
 */
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.TermbasesView
{
    // Enable a termbase to be searched or extracted
    internal class EnableTermbaseDynamicAction : AbstractDynamicAction
    {
        private TermbaseStatus termbase = null;

        public EnableTermbaseDynamicAction (TermbaseStatus tb) :
            base (System.Guid.NewGuid ().ToString (), PluginResources.Menu_TermbaseEnable_Name)
        {
            termbase = tb;

            Icon = PluginResources.Termbase_Enable_Icon;
        }

        public override void Execute ()
        {
            ITermbaseService termbaseService = MultiTermServices.TermbaseService;
            // No current state is checked here, so running this on an already enabled termbase
            // simply passes true again.
            termbaseService.SearchEnableTermbase (termbase, true);
        }
    }
}
