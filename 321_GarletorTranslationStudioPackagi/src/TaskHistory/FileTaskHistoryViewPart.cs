using System;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;

namespace Garletor.TranslationStudio.Packaging.TaskHistory
{
	/// <summary>
	/// The files view's task history part: the tasks the file selected in the file list went through. Its control is
	/// made once; it stops following the selection when disposed.
	/// </summary>
	internal class FileTaskHistoryViewPart : AbstractViewPart
	{
		private readonly IEventAggregator _eventAggregator;
		private FileTaskHistoryViewPartControl _control;
		private IDisposable _selectedFilesSubscription;

		public FileTaskHistoryViewPart(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;
		}

		protected override void OnInit(ISettingsGroup settings)
		{
			base.OnInit(settings);
			_selectedFilesSubscription = _eventAggregator.GetEvent<FilesListSelectedFilesChangedEvent>().Subscribe(e => ((FileTaskHistoryViewPartControl)GetControl()).Files = e.SelectedFiles);
		}

		public override void Dispose()
		{
			_selectedFilesSubscription?.Dispose();
			base.Dispose();
		}

		public override IInternalUIControl GetControl()
		{
			return _control ?? (_control = new FileTaskHistoryViewPartControl());
		}
	}
}
