/*
 * Offers a menu action that makes one termbase, held from construction, the active termbase. It
 * passes that termbase to ActivateTermbase on the shared termbase service, the same call the
 * import and delete actions use.
 */
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.TermbasesView
{
	internal class SetActiveDynamicAction : AbstractDynamicAction
	{
		// Makes this the active termbase in the left termbase view
		private TermbaseStatus termbase = null;

		/// <summary>
		/// Each instance gets a new GUID string as its identifier.
		/// </summary>
		public SetActiveDynamicAction (TermbaseStatus tb) :
			base (System.Guid.NewGuid ().ToString (), PluginResources.Menu_TermbaseSetActive_Name)
		{
			termbase = tb;

			// Set Icon for Action window
			Icon = PluginResources.Termbase_Selected_Icon;
		}

		public override void Execute ()
		{
			ITermbaseService termbaseService = MultiTermServices.TermbaseService;
			termbaseService.ActivateTermbase (termbase);
		}
	}
}
