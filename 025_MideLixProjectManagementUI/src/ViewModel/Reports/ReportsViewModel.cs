using System;
using System.Linq.Expressions;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Interfaces.Reports;

namespace MideLix.ProjectManagement.UI.ViewModel.Reports
{
	/// <summary>
	/// Keeps the selected report in step with the explorer bar and hands it on to the content and
	/// button view models.
	/// </summary>
	public class ReportsViewModel : ViewModelBase, IReportsViewModel, IDisposable
	{
		private readonly IMessageService _messageService;

		public ReportsViewModel(
			IReportButtonsViewModel reportButtonsViewModel,
			IReportsExplorerBarViewModel reportsExplorerBarViewModel,
			IReportContentViewModel reportContentViewModel, 
			IMessageService messageService)
		{
			
			ReportsExplorerBarViewModel = reportsExplorerBarViewModel;
			// The explorer bar drives selection; this handler copies its choice into
			// SelectedReport.
			ReportsExplorerBarViewModel.SelectedReportChanged += SelectedReport_PropertyChanged;

			ReportButtonsViewModel = reportButtonsViewModel;
			ReportContentViewModel = reportContentViewModel;

			PrintReportCommand = new DelegateCommand(PrintReportCommand_Execute, PrintReportCommand_CanExecute);
			DeleteReportCommand = new DelegateCommand(DeleteReportCommand_Execute, DeleteReportCommand_CanExecute);
			_messageService = messageService;
		}

		public IReportButtonsViewModel ReportButtonsViewModel { get; }

		public IReportContentViewModel ReportContentViewModel { get; }

		public IReportsExplorerBarViewModel ReportsExplorerBarViewModel { get; set; }

		public IReport SelectedReport
		{
			get => Get(() => SelectedReport);
			set
			{
				// The child view models are only updated when the value really changes, so
				// re-raising the same report does nothing.
				if (Set(() => SelectedReport, value))
				{
					ReportContentViewModel.SelectedReport = value;
					ReportButtonsViewModel.SelectedReport= value;
				}
			}
		}

		#region Commands

		public ICommand PrintReportCommand { get; }
		public ICommand DeleteReportCommand { get; }
		#endregion
		
		private void SelectedReport_PropertyChanged(object sender, EventArgs e)
		{
			this.SelectedReport = this.ReportsExplorerBarViewModel.SelectedReport;
		}

		#region PrintReportCommand
		private void PrintReportCommand_Execute()
		{
			ReportContentViewModel.Print();
		}

		private bool PrintReportCommand_CanExecute()
		{
			return true;
		}
		#endregion
		
		#region Delete Report Command
		private void DeleteReportCommand_Execute()
		{
			if (SelectedReport == null)
				return;
			var result = _messageService.AskYesNoQuestion(StringResources.ReportsViewModel_DeleteReport_Question,
				StringResources.ReportsViewModel_DeleteReport);

			// Only an explicit Yes deletes; any other answer leaves the report and the list
			// untouched.
			if (result == Garletor.Platform.Interfaces.UI.Buttons.Yes)
			{
				try
				{
					// Removing from AllReports first takes the report out of the list the user
					// sees, then Delete removes it from storage.
					ReportsExplorerBarViewModel.AllReports.Remove(SelectedReport);
					SelectedReport.Delete();
					// SelectedReport is still read after deletion here to build the confirmation
					// message, so it must not be cleared before this line.
					_messageService.ShowInformation(SelectedReport.Name + StringResources.ReportsViewModel_Removed);
					ReportsExplorerBarViewModel.LoadComboBoxesAfterDelete();
				}
				catch (Exception)
				{
					throw;
				}
			}
		}

		private bool DeleteReportCommand_CanExecute()
		{
			return true;
		}
		#endregion

		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
	}
}
