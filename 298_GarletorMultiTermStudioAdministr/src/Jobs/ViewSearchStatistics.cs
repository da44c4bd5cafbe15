/*
 * Opens a modal search statistics dialog built from a termbase node's data; a null node or null
 * data skips the dialog and returns false.
 */
using Garletor.MultiTerm.Studio.Administrator.Dialogs;
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	internal class ViewSearchStatistics
	{
		public static bool View(TermbaseNode node)
		{
			if (node == null || node.Data == null) return false;

			bool viewed = false;

			// Show Search Statistics
			SearchStatisticsDialog searchStatistics = new SearchStatisticsDialog(node.Data);
			searchStatistics.ShowDialog();

			return viewed;
		}
	}
}
