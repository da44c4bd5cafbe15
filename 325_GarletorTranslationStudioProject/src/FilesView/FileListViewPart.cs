using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Files.Events;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	/// <summary>
	/// The files view's list (<see cref="FileListViewPartControl"/>): the files of the folder picked in the folder
	/// tree; its selection is published for the file actions and conditions, and a file opened (double-click or
	/// Enter) is opened for translation.
	/// </summary>
	internal class FileListViewPart : AbstractViewPart
	{
		private readonly IProjectManagementService _projectManagementService;
		private readonly IEventAggregator _eventAggregator;
		private readonly IActionService _actionService;
		private FileListViewPartControl _control;

		public FileListViewPart(IProjectManagementService projectManagementService, IEventAggregator eventAggregator, IActionService actionService)
		{
			_projectManagementService = projectManagementService;
			_eventAggregator = eventAggregator;
			_actionService = actionService;
		}

		public override IInternalUIControl GetControl()
		{
			// Made once, on the first request.
			return _control ?? (_control = new FileListViewPartControl(_projectManagementService, _eventAggregator, OpenFiles));
		}

		/// <summary>
		/// Shown or refreshed, the list has the folder tree list the files of its folder again.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh();
			_eventAggregator.Publish(new FileListVisibilityChangedEvent(true));
		}

		public override void Dispose()
		{
			_control?.Dispose();
			base.Dispose();
		}

		/// <summary>
		/// Runs the window's open for translation action on the selection, where it allows the files selected.
		/// </summary>
		private void OpenFiles()
		{
			var action = _actionService.GetAction(nameof(Actions.OpenForTranslationAction));
			if (action != null && action.Enabled)
			{
				action.Execute();
			}
		}
	}
}
