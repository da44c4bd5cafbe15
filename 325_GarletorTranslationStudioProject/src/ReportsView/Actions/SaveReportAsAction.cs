/*
 * A Ctrl+S action that publishes a save request for reports. It enables itself from the
 * selected-report count in each SelectedReportsChangedEvent.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ReportsView.Actions
{
	[Shortcut(Keys.Control | Keys.S)]
	internal class SaveReportAsAction : AbstractAction
	{
		public SaveReportAsAction(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;

			_eventAggregator.GetEvent<SelectedReportsChangedEvent>().Subscribe(OnSelectedReportsChanged);
		}

		public override void Execute()
		{
			_eventAggregator.Publish(new ReportsOperationEvent(ReportsOperationType.Save));
		}

		private void OnSelectedReportsChanged(SelectedReportsChangedEvent reportsChangedEvent)
		{
			// Any positive count enables saving, so selecting 3 reports keeps it enabled, unlike
			// printing, which needs exactly one.
			Enabled = reportsChangedEvent.Count > 0;
		}

		private readonly IEventAggregator _eventAggregator;
	}
}
