/*
 * A Delete-key action that publishes a delete request for reports. It is enabled only while the
 * view whose Id is "ReportsView" is active and at least one report is selected. The two conditions
 * are kept in separate flags, each updated by its own handler, and both handlers recompute
 * Enabled.
 */
using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ReportsView.Actions
{
	[Shortcut(System.Windows.Forms.Keys.Delete)]
	internal class DeleteReportAction : AbstractAction
	{
		public DeleteReportAction(IStudioWindow studioWindow, IEventAggregator eventAggregator)
		{
			_studioWindow = studioWindow;
			_eventAggregator = eventAggregator;

			_studioWindow.ActiveViewChanged += StudioWindow_ActiveViewChanged;
			_eventAggregator.GetEvent<SelectedReportsChangedEvent>().Subscribe(OnSelectedReportsChanged);
		}

		public override void Execute()
		{
			_eventAggregator.Publish(new ReportsOperationEvent(ReportsOperationType.Delete));
		}

		private void StudioWindow_ActiveViewChanged(object sender, EventArgs e)
		{
			// A null ActiveView gives null, which does not equal "ReportsView", so the flag is set
			// to false.
			_isViewActive = _studioWindow.ActiveView?.Id == "ReportsView";
			UpdateEnabled();
		}

		private void OnSelectedReportsChanged(SelectedReportsChangedEvent reportsChangedEvent)
		{
			_reportsExist = reportsChangedEvent.Count > 0;
			UpdateEnabled();
		}

		private void UpdateEnabled()
		{
			// Both flags start as false, so the action stays disabled until the view is activated
			// and a selection event with a count of at least 1 has arrived.
			Enabled = _isViewActive && _reportsExist;
		}

		private readonly IStudioWindow _studioWindow;
		private readonly IEventAggregator _eventAggregator;
		private bool _reportsExist;
		private bool _isViewActive;
	}
}
