/*
 * Offers a menu action that turns off searching for one termbase, held from construction. It calls
 * SearchEnableTermbase on the shared termbase service with false, and the enable action makes the
 * same call with true.
 */
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.TermbasesView
{
	internal class DisableTermbaseDynamicAction : AbstractDynamicAction
	{
		// Disable a termbase from being searched or extracted
		private TermbaseStatus termbase = null;

		/// <summary>
		/// Each instance gets a new GUID string as its identifier.
		/// </summary>
		public DisableTermbaseDynamicAction (TermbaseStatus tb) :
			base (System.Guid.NewGuid ().ToString (), PluginResources.Menu_TermbaseDisable_Name)
		{
			termbase = tb;

			Icon = PluginResources.Termbase_Disable_Icon;
		}

		public override void Execute ()
		{
			ITermbaseService termbaseService = MultiTermServices.TermbaseService;
			termbaseService.SearchEnableTermbase (termbase, false);
		}
	}
}
