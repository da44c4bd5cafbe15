/*
 * Deletes a stopped termbase from its server after the user confirms in a dialog that also chooses
 * whether the database is deleted too.
 */
using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Administrator.Dialogs;
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	internal class RemoveTermbase
	{
		public static bool Remove(TermbaseNode node)
		{
			// A started termbase is refused here, so it has to be stopped before it can be
			// removed.
			if (node == null || node.Data == null || node.IsStarted) return false;

			bool removed = false;

			RemoveTermbaseDialog dlg = new RemoveTermbaseDialog();

			if (DialogResult.OK == dlg.ShowDialog())
			{
				try
				{
					removed =
						node.Data.Connector.Server.DeleteTermbaseEx(node.Name, dlg.ShouldDeleteDatabase);

					node.IsRemoved = removed;
				}
				catch (Exception e)
				{
					GlobalServices.MessageService.ShowError(e);
				}
			}

			return removed;
		}
	}
}
