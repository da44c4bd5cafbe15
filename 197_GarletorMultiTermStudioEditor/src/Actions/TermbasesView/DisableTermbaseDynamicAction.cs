/*
 * Builds a menu action that removes one termbase from searching. It passes false to the same
 * search-enable call that the enable action calls with true, through the global termbase service.
 */
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.TermbasesView

{
    internal partial class DisableTermbaseDynamicAction : AbstractDynamicAction
    {
        /// <summary>
        /// Each instance gets a fresh GUID string as its id and keeps the given termbase status for
        /// Execute.
        /// </summary>
        public DisableTermbaseDynamicAction(TermbaseStatus tb) : base(System.Guid.NewGuid().ToString(), PluginResources.Menu_TermbaseDisable_Name)
        {
            termbase = tb;
            Icon = PluginResources.Termbase_Disable_Icon;
        }        

        public override void Execute()
        {
            // NOTE: When used locally from the Studio Editor solution, then we can use directly the MultiTerm Services
            ITermbaseService termbaseService = MultiTermServices.TermbaseService;
            // The false argument turns searching off for this termbase only, and the termbase
            // stays open.
            termbaseService.SearchEnableTermbase(termbase, false);
        }
    }
}
