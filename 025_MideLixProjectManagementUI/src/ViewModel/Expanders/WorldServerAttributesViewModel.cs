/*
 * Switches a World Server project's attribute area between project-level and file-level attributes
 * as the selection changes. The constructor subscribes to the project and file selection events.
 * Each handler ignores events unless the held project is of World Server type and the event refers
 * to that project's guid. Selecting the project shows project attributes and loads them with null.
 * Selecting files shows file attributes for a non-empty list and falls back to project attributes
 * for a null or empty list. Dispose releases both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using Microsoft.IdentityModel.Tokens;

using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.ViewModel.Expanders
{
	public class WorldServerAttributesViewModel : ViewModelBase, IWorldServerAttributesViewModel, IDisposable
	{
		#region Private Fields
		private readonly IAttributesViewModel _fileAttributesViewModel;
		private readonly IAttributesViewModel _projectAttributesViewModel;
		private readonly IDisposable _selectedFilesChanged;
		private readonly IDisposable _selectedProjectChanged;

		private List<IProjectFile> _selectedFiles;
		#endregion
		#region Constructors
		public WorldServerAttributesViewModel(
			IProject project,
			IAttributesViewModel projectAttributesViewModel,
			IAttributesViewModel fileAttributesViewModel,
			IEventAggregator eventAggregator)
		{
			Project = project;
			_projectAttributesViewModel = projectAttributesViewModel;
			_fileAttributesViewModel = fileAttributesViewModel;

			_selectedProjectChanged = eventAggregator
				.GetEvent<SelectedProjectChangedEvent>()
				.Subscribe(OnSelectedProjectChanged);

			_selectedFilesChanged = eventAggregator
				.GetEvent<SelectedFilesChangedEvent>()
				.Subscribe(OnSelectedFilesChangedEvent);
		}
		#endregion
		#region IWorldServerAttributesViewModel Members

		public IProject Project { get; }

		public IAttributesViewModel ProjectAttributesViewModel => _projectAttributesViewModel;

		public IAttributesViewModel FileAttributesViewModel => _fileAttributesViewModel;
		#endregion
		#region Visibility
		public bool IsProjectAttributesVisible
		{
			get => Get(() => IsProjectAttributesVisible);
			set => Set(() => IsProjectAttributesVisible, value);
		}

		public bool IsFileAttributesVisible
		{
			get => Get(() => IsFileAttributesVisible);
			set => Set(() => IsFileAttributesVisible, value);
		}

		#endregion
		#region Handling Events
		private void OnSelectedFilesChangedEvent(SelectedFilesChangedEvent obj)
		{
			// Every instance receives every selection event, so this guard and the guid check
			// below keep other projects' events from changing this panel.
			if (Project.ProjectType != ProjectType.WorldServer)
			{
				return;
			}

			// The match uses the event's own ProjectGuid, not a property of the selected files.
			if (!obj.ProjectGuid.Equals(Project.Guid))
			{
				return;
			}

			_selectedFiles = obj.SelectedFiles;

			// The IsNullOrEmpty extension treats null and an empty list alike, so clearing the
			// file selection takes this branch.
			if (_selectedFiles.IsNullOrEmpty())
			{
				// Project data is not reloaded here, so the project panel shows whatever it last
				// loaded.
				IsProjectAttributesVisible = true;
				IsFileAttributesVisible = false;
			}
			else
			{
				IsProjectAttributesVisible = false;
				IsFileAttributesVisible = true;
				// The file attributes view model gets the same list reference that is cached in
				// _selectedFiles.
				FileAttributesViewModel.LoadData(_selectedFiles);
			}
		}

		private void OnSelectedProjectChanged(SelectedProjectChangedEvent obj)
		{
			if (Project.ProjectType != ProjectType.WorldServer)
			{
				return;
			}

			if (!obj.SelectedProject.Guid.Equals(Project.Guid))
			{
				return;
			}

			IsProjectAttributesVisible = true;
			IsFileAttributesVisible = false;
			// The project attributes view model is given no file list and loads from null.
			ProjectAttributesViewModel.LoadData(null);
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
			// Unsubscribing stops both handlers from running after disposal.
			_selectedProjectChanged.Dispose();
			_selectedFilesChanged.Dispose();
		}
		#endregion
	}
}
