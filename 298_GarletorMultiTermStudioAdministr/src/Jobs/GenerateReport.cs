using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Administrator.Dialogs;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	/// <summary>
	/// Handles export of operation reports.
	/// </summary>
	internal class GenerateReport
	{
		/// <summary>
		/// Opens the report dialog.
		/// </summary>
		/// <param name="node">The node that has currently focus.</param>
		/// <returns>True if the dialog was shown, false if no report can be generated for the node.</returns>
		public static bool Generate(ServerNode node)
		{
			// No dialog is shown without a connector, or when the node disables report generation.
			if ((null == node) || (null == node.Connector) || node.DisableGenerateReport)
				return false;

			GenerateReportDialog dialog = new GenerateReportDialog(node.Connector);
			dialog.ShowDialog();

			// true means only that the dialog was shown; whatever result the dialog returns is
			// ignored.
			return true;
		}
	}
}
