/*
 * Caches the most recently published selected project and selected files so that batch task
 * commands can read them on demand. The constructor subscribes to both selection events on the
 * event aggregator. Each handler overwrites its cached value with the event payload. Dispose
 * releases both subscriptions, after which the cached values stop changing. Until the first event
 * of each kind arrives, the matching property returns null.
 */
using System;
using System.Collections.Generic;

using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

using MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand;

namespace MideLix.ProjectManagement.UI.Helpers.BatchTaskCommand
{
	public class BatchTaskCommandEventHandlerAggregator : IBatchTaskCommandEventHandlerAggregator, IDisposable
	{
		#region Private Fields

		private readonly IDisposable _selectedFilesChangedEvent;
		private readonly IDisposable _selectedProjectChangedEvent;

		private IList<IProjectFile> _selectedFiles;
		private IProject _selectedProject;

		#endregion

		#region IBatchTaskCommandEventHandlerAggregator Members

		public IList<IProjectFile> SelectedFiles => _selectedFiles;

		public IProject SelectedProject => _selectedProject;

		#endregion

		#region Constructor

		public BatchTaskCommandEventHandlerAggregator(IEventAggregator eventAggregator)
		{
			// The returned tokens are kept so that Dispose can end these subscriptions later.
			_selectedFilesChangedEvent = eventAggregator
				.GetEvent<SelectedFilesChangedEvent>()
				.Subscribe(OnSelectedFilesChanged);

			_selectedProjectChangedEvent = eventAggregator
				.GetEvent<SelectedProjectChangedEvent>()
				.Subscribe(OnSelectedProjectChanged);
		}

		#endregion

		#region Event Hnadlers

		private void OnSelectedProjectChanged(SelectedProjectChangedEvent projectChangedEvent)
		{
			_selectedProject = projectChangedEvent.SelectedProject;
		}

		private void OnSelectedFilesChanged(SelectedFilesChangedEvent fileChangedEvent)
		{
			// The list is stored as received, without checking its project guid, so a files event
			// from any project replaces it.
			_selectedFiles = fileChangedEvent.SelectedFiles;
		}

		#endregion

		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		#region Protected methods
		protected virtual void Dispose(bool disposing)
		{
			// Disposing the tokens unsubscribes both handlers, whatever value the disposing
			// argument has.
			_selectedFilesChangedEvent.Dispose();
			_selectedProjectChangedEvent.Dispose();
		}
		#endregion
	}
}
