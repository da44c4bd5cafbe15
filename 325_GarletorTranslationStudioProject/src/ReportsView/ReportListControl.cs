using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.DataListControl;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ReportsView
{
	/// <summary>
	/// The list of reports the report part shows for a group: a row for each report (name, language, description),
	/// grouped by language or report type (its name). The rows selected are published as the reports selected
	/// (<see cref="SelectedReportsChangedEvent"/>); a row opened (double-click or Enter) is shown
	/// (<see cref="ReportsOperationType.Activate"/>).
	/// </summary>
	internal class ReportListControl : UserControl
	{
		private readonly DataListColumn _name;
		private readonly DataListColumn _language;
		private IEventAggregator _eventAggregator;

		public ReportListControl()
		{
			List = new DataList { Name = "ReportList", Dock = DockStyle.Fill, NoRowsMessage = StringResources.ReportViewPart_NoReports };
			List.Columns.Add(_name = new DataListColumn(StringResources.ReportList_Name, "Name", 50, 200, false));
			List.Columns.Add(_language = new DataListColumn(StringResources.ReportList_Language, "Language", 50, 120, false));
			List.Columns.Add(new DataListColumn(StringResources.ReportList_Description, "Description", 50, 300, false));
			List.SelectedRowsChanged += sender => _eventAggregator?.Publish(new SelectedReportsChangedEvent(SelectedReports.Length));
			List.DefaultAction += (sender, e) =>
			{
				if (SelectedReports.Length > 0)
				{
					_eventAggregator?.Publish(new ReportsOperationEvent(ReportsOperationType.Activate, SelectedReports[0]));
				}
			};
			Controls.Add(List);
		}

		public DataList List { get; }

		public IReport[] SelectedReports => List.GetSelectedObjects<IReport>();

		public void SetEventAggregator(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;
		}

		public void ShowReports(IReport[] reports, ReportsViewGroupByCategory groupBy)
		{
			List.DataSource = reports.ToList();
			List.GroupColumn = groupBy == ReportsViewGroupByCategory.Language ? _language : _name;
		}
	}
}
