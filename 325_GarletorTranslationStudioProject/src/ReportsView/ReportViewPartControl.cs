/*
 * Three children share the same area, and Show makes exactly one of them visible. The report
 * control starts out visible. Showing the list, or the no-reports line, clears the report
 * control's Report, which empties its text.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ReportsView
{
	/// <summary>
	/// The report part's control: one report (<see cref="ReportControl"/>), the list of a group's reports
	/// (<see cref="ReportListControl"/>) or, without reports, a line saying so.
	/// </summary>
	internal class ReportViewPartControl : UserControl, IInternalUIControl
	{
		private readonly Label _noReports;

		public ReportViewPartControl()
		{
			ReportControl = new ReportControl { Dock = DockStyle.Fill };
			ReportListControl = new ReportListControl { Dock = DockStyle.Fill, Visible = false };
			_noReports = new Label { Dock = DockStyle.Fill, Text = StringResources.ReportViewPart_NoReports, TextAlign = System.Drawing.ContentAlignment.MiddleCenter, Visible = false };
			// All three are docked Fill, so visibility alone decides which one is seen.
			Controls.AddRange(new Control[] { ReportControl, ReportListControl, _noReports });
		}

		public ReportControl ReportControl { get; }

		public ReportListControl ReportListControl { get; }

		/// <summary>
		/// This is true from ShowReportList until ShowReport or ShowNoReports shows another child.
		/// </summary>
		public bool IsShowingReportsList => ReportListControl.Visible;

		public void ShowReport(IReport report)
		{
			ReportControl.Report = report;
			Show(ReportControl);
		}

		public void ShowReportList(IReport[] reports, ReportsViewGroupByCategory groupBy)
		{
			// Clearing the report leaves the hidden report control with empty text.
			ReportControl.Report = null;
			ReportListControl.ShowReports(reports, groupBy);
			Show(ReportListControl);
		}

		public void ShowNoReports()
		{
			ReportControl.Report = null;
			Show(_noReports);
		}

		private void Show(Control shown)
		{
			foreach (Control control in Controls)
			{
				// Every child is hidden except the one given.
				control.Visible = control == shown;
			}
		}
	}
}
