using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Garletor.Core.Globalization;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Messages;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Models;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Mvvm;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.ViewModels
{
	/// <summary>
	/// The project server settings of a project or template: whether it is published, where (the location's view), and
	/// who works on each language and phase (the phases header and assignments views, over the location's server).
	/// </summary>
	public class ProjectSettingsViewModel : ObservableObject
	{
		private readonly IMessenger _messenger;
		private ObservableCollection<ProjectAssignment> _assignments = new ObservableCollection<ProjectAssignment>();
		private ProjectServerLocation _projectServerLocation;
		private Ref<bool> _publishOnServer;
		private Ref<bool> _showDueDate;
		private IEnumerable<Language> _targetLanguages;

		public ProjectSettingsViewModel()
			: this(ServiceLocator.Default.Resolve<IMessenger>())
		{
		}

		public ProjectSettingsViewModel(IMessenger messenger)
		{
			_messenger = messenger ?? new NullMessenger();
		}

		public ObservableCollection<ProjectAssignment> Assignments
		{
			get => _assignments;
			set => SetProperty(ref _assignments, value);
		}

		public ProjectServerLocation ProjectServerLocation
		{
			get => _projectServerLocation;
			set
			{
				Follow(_projectServerLocation, value, OnLocationChanged);
				SetProperty(ref _projectServerLocation, value);
				OnPropertyChanged(nameof(Server));
			}
		}

		/// <summary>
		/// The server the assignments are made on: the location's.
		/// </summary>
		public string Server => ProjectServerLocation?.Server;

		public Ref<bool> PublishOnServer
		{
			get => _publishOnServer;
			set
			{
				Follow(_publishOnServer, value, OnPublishOnServerChanged);
				SetProperty(ref _publishOnServer, value);
				OnPropertyChanged(nameof(IsPublishing));
			}
		}

		/// <summary>
		/// The location and assignments are edited only for a project to be published.
		/// </summary>
		public bool IsPublishing => PublishOnServer?.Value == true;

		/// <summary>
		/// Whether the assignments have due dates (a project's do, a template's not).
		/// </summary>
		public Ref<bool> ShowDueDate
		{
			get => _showDueDate;
			set => SetProperty(ref _showDueDate, value);
		}

		public IEnumerable<Language> TargetLanguages
		{
			get => _targetLanguages;
			set => SetProperty(ref _targetLanguages, value);
		}

		/// <summary>
		/// Asks the page's views to read the server anew.
		/// </summary>
		public void TriggerRefresh()
		{
			_messenger.Send(new RefreshMessage(this));
		}

		private static void Follow(INotifyPropertyChanged old, INotifyPropertyChanged value, PropertyChangedEventHandler handler)
		{
			if (old != null)
			{
				old.PropertyChanged -= handler;
			}
			if (value != null)
			{
				value.PropertyChanged += handler;
			}
		}

		private void OnLocationChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(Models.ProjectServerLocation.Server))
			{
				OnPropertyChanged(nameof(Server));
			}
		}

		private void OnPublishOnServerChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged(nameof(IsPublishing));
		}
	}
}
