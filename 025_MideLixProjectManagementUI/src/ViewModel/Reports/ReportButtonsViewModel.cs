/*
 * Backs a save button for the currently selected report. Setting SelectedReport recomputes
 * IsButtonsEnabled and raises its change notification. The save command asks for a path, obtains
 * the report bytes and writes them to disk. The dialog runs on the calling thread, while rendering
 * and the file write run on the thread pool. HTML output goes through the shared report cache
 * service, so saving the same report as HTML again reuses the bytes already rendered.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Win32;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Reports;

namespace MideLix.ProjectManagement.UI.ViewModel.Reports;

public class ReportButtonsViewModel : ViewModelBase, IReportButtonsViewModel, IDisposable
{
	private IReport _report;

	private readonly IExceptionHandlingService _exceptionHandlingService;

	private readonly IReportCacheService _reportCacheService;

	public bool IsButtonsEnabled { get; set; }

	public IReport SelectedReport
	{
		get
		{
			return _report;
		}
		set
		{
			_report = value;
			IsButtonsEnabled = IsButtonInteractionAllowed();
			RaisePropertyChanged("IsButtonsEnabled");
		}
	}

	public ICommand SaveReportCommand { get; }

	public ReportButtonsViewModel(IExceptionHandlingService exceptionHandlingService, IReportCacheService reportCacheService)
	{
		_exceptionHandlingService = exceptionHandlingService;
		_reportCacheService = reportCacheService;
		SaveReportCommand = new DelegateCommand(SaveReportCommand_Execute, SaveReportCommand_CanExecute);
	}

	private bool IsButtonInteractionAllowed()
	{
		return _report != null;
	}

	/// <summary>
	/// Joins the formats' filters with '|' in array order, so "A|*.a" and "B|*.b" yield
	/// "A|*.a|B|*.b". The dialog numbers filters from 1 in this same order.
	/// </summary>
	private static string CreateReportFormatsFileFilter(ReportFormat[] formats)
	{
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < formats.Length; i++)
		{
			stringBuilder.Append(formats[i].FileFilter);
			if (i < formats.Length - 1)
			{
				stringBuilder.Append('|');
			}
		}
		return stringBuilder.ToString();
	}

	private async void SaveReportCommand_Execute()
	{
		SaveFileDialog saveFileDialog = new SaveFileDialog();
		ReportFormat[] availableFormats = _report.AvailableFormats;
		saveFileDialog.Filter = CreateReportFormatsFileFilter(availableFormats);
		saveFileDialog.FilterIndex = 1;
		saveFileDialog.Title = "Save Report";
		saveFileDialog.FileName = _report.Name;
		bool? num = saveFileDialog.ShowDialog();
		// A null or false result means the dialog was cancelled, so nothing is rendered or
		// written.
		if (!num.HasValue || !num.GetValueOrDefault())
		{
			return;
		}
		try
		{
			// FilterIndex is 1-based, so choosing the second filter selects availableFormats[1].
			ReportFormat format = availableFormats[saveFileDialog.FilterIndex - 1];
			Guid reportGuid = _report.Guid;
			byte[] reportData;
			// The cache is keyed only by report Guid and holds what the report view shows (HTML, or
			// XML for a report with no HTML format), so it is read and filled only when HTML was chosen.
			bool isCachedFormat = format.Name == "HTML";
			if (isCachedFormat && _reportCacheService.TryGetCachedReportData(reportGuid, out var cachedData))
			{
				reportData = cachedData;
			}
			else
			{
				byte[] array = await Task.Run(() => _report.RenderReport(format));
				reportData = array;
				if (isCachedFormat)
				{
					_reportCacheService.AddToCache(reportGuid, reportData);
				}
			}
			await Task.Run(delegate
			{
				File.WriteAllBytes(saveFileDialog.FileName, reportData);
			});
		}
		catch (Exception report)
		{
			// Failures in rendering or writing, including those raised after an await, end here,
			// because an async void method has no caller to rethrow to.
			_exceptionHandlingService.HandleException(report, "The report could not be saved");
		}
	}

	/// <summary>
	/// Always allows execution; whether the button is enabled is driven by IsButtonsEnabled.
	/// </summary>
	private bool SaveReportCommand_CanExecute()
	{
		return true;
	}

	public void Dispose()
	{
		GC.SuppressFinalize(this);
	}
}
