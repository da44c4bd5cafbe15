/*
 * Runs the reorganisation wizard for a stopped termbase, giving it the termbase's physical name
 * and connector, and returns the wizard's own result; a started termbase or missing data returns
 * false without showing it.
 */
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	internal class ReorganiseTermbase
	{
		public static bool Reorganise(TermbaseNode node)
		{
			if (node == null || node.Data == null || node.IsStarted) return false;

			bool reorganised = false;

			ReorganizationWizard reorga_wizard = new ReorganizationWizard();
			reorga_wizard.TermbaseApiName = node.Data.PhysicalName;
			reorga_wizard.TerminologyConnector = node.Data.Connector;
			reorganised = reorga_wizard.ShowDialog();

			return reorganised;
		}
	}
}
