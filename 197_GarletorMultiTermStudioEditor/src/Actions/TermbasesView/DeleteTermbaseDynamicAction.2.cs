/*
 * Offers a menu action that deletes one local termbase after the user confirms. Both entry points
 * resolve the termbase service, either from the shared static services or from a window's service
 * context, and hand it to DoExecute. DoExecute asks a yes/no question naming the termbase, then
 * closes and deletes it, and activates the first remaining termbase if there is one.
 */
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.TermbasesView
{
	class DeleteTermbaseDynamicAction : AbstractDynamicAction
	{
		private TermbaseStatus termbase = null;

		public DeleteTermbaseDynamicAction (TermbaseStatus tb) :
			base (System.Guid.NewGuid ().ToString (), PluginResources.Menu_TermbaseDelete_Name)
		{
			termbase = tb;

			// Set Icon for Action window
			Icon = PluginResources.termbase_delete_icon;

			// Only local termbases can be deleted
			Enabled = termbase.Information.Local;
		}

		public void ExecuteExternal (IStudioWindow window)
		{
			DoExecute (window.ServiceContext.GetService<ITermbaseService> (), termbase);
		}

		public override void Execute ()
		{
			ITermbaseService termbaseService = Studio.Common.MultiTermServices.TermbaseService;
			DoExecute (termbaseService, termbase);
		}

		private static void DoExecute (ITermbaseService termbaseService,
									   TermbaseStatus termbase)
		{
			// The resource text is used as a format string, and the termbase name is its only
			// argument.
			string message = string.Format (ResourceLibrary.GetString ("Ask_Delete_Termbase"), termbase.Information.Name);
			if (System.Windows.Forms.DialogResult.Yes ==
							GlobalServices.MessageService.AskYesNoQuestion (null, message))
			{

				// First close and then delete
				termbaseService.CloseTermbase (termbase);
				termbaseService.DeleteTermbase (termbase);

				// The count is read after the deletion. With three termbases, deleting one leaves
				// two, and the first of those becomes active. With none left, no termbase is
				// activated.
				if (termbaseService.Termbases.Count > 0)
				{
					// If there are still termbases - activate the first one
					termbaseService.ActivateTermbase (termbaseService.Termbases[0]);
				}
			}
		}
	}
}
