/*
 * A Ctrl+P action that publishes a print request for reports. It enables itself from the
 * selected-report count in each SelectedReportsChangedEvent.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ReportsView.Actions
{
	[Shortcut(Keys.Control | Keys.P)]
	internal class PrintReportAction : AbstractAction
	{
		public PrintReportAction(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;

			_eventAggregator.GetEvent<SelectedReportsChangedEvent>().Subscribe(OnSelectedReportsChanged);
		}

		public override void Execute()
		{
			_eventAggregator.Publish(new ReportsOperationEvent(ReportsOperationType.Print));
		}

		private void OnSelectedReportsChanged(SelectedReportsChangedEvent reportsChangedEvent)
		{
			// Only exactly one selected report enables printing; a count of 0 or 2 disables it.
			Enabled = reportsChangedEvent.Count == 1;
		}

		private readonly IEventAggregator _eventAggregator;
	}
}
