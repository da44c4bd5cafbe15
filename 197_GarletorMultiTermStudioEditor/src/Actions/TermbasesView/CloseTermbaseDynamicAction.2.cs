/*
 * Offers a menu action that closes one termbase, held from construction. Execute and
 * ExecuteExternal differ only in where they find the termbase and term services: Execute uses the
 * shared static services and ExecuteExternal uses a window's service context. Both hand the
 * services to DoExecute, which closes the termbase only after the term service agrees to close its
 * term windows.
 */
using System.Windows.Forms;

using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.TermbasesView
{
	[Condition(typeof(CanCloseTermbaseCondition))]
	public class CloseTermbaseDynamicAction : AbstractDynamicAction
	{
		private TermbaseStatus termbase = null;

		/// <summary>
		/// Each instance gets a freshly generated GUID string as its identifier, so no two
		/// instances share one.
		/// </summary>
		public CloseTermbaseDynamicAction (TermbaseStatus tb) :
			base (System.Guid.NewGuid ().ToString (), PluginResources.Menu_TermbaseClose_Name)
		{
			termbase = tb;

			// Set Icon for Action window
			Icon = PluginResources.Termbase_Close_Icon;
		}

		public void ExecuteExternal (IStudioWindow window)
		{
			DoExecute (window.ServiceContext.GetService<ITermbaseService> (),
					   window.ServiceContext.GetService<ITermService> (),
					   termbase);
		}

		public override void Execute ()
		{
			ITermbaseService tbs = Studio.Common.MultiTermServices.TermbaseService;
			ITermService ts = Garletor.MultiTerm.Studio.Common.MultiTermServices.TermService;
			DoExecute (tbs, ts, termbase);
		}

		private static void DoExecute (
			ITermbaseService termbaseService,
			ITermService termService,
			TermbaseStatus termbase)
		{
			// If this request returns false, the termbase stays open and nothing else happens.
			if (termService.RequestCloseTermWindows (termbase.Termbase))
			{
				termbaseService.CloseTermbase (termbase);
			}
		}
	}
}
