using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	/// <summary>
	/// The files view's menus of a server project's phases (change phase, assign file): each entry is
	/// named after its phase. The menu is enabled while the files selected in the file list are of one published
	/// project; when it opens, its entries are the phases the project's server gives, each an action of the builder
	/// over the files selected.
	/// </summary>
	public class PhaseMenu
	{
		private readonly IFileActionBuilder _fileActionBuilder;
		private readonly IProjectServerCommuteClientFactory _commuteClientFactory;
		private readonly IActionService _actionService;
		private IProjectFile[] _selectedFiles = new IProjectFile[0];

		public PhaseMenu(IMenu menu, IFileActionBuilder fileActionBuilder, Icon icon, IStudioWindow studioWindow,
			IEventAggregator eventAggregator, IProjectServerCommuteClientFactory commuteClientFactory)
		{
			Menu = menu;
			Menu.Icon = icon;
			Menu.Enabled = false;
			_fileActionBuilder = fileActionBuilder;
			_commuteClientFactory = commuteClientFactory;
			_actionService = studioWindow.ServiceContext.GetService<IActionService>();
			Menu.Showing += Menu_Showing;
			eventAggregator.GetEvent<FilesListSelectedFilesChangedEvent>().Subscribe(OnSelectedFilesChanged);
		}

		public IMenu Menu { get; }

		/// <summary>
		/// The project of the files selected, when they are all of one published project.
		/// </summary>
		private IProject PublishedProject
		{
			get
			{
				var projects = _selectedFiles.Select(file => file.Project).Distinct().ToList();
				return projects.Count == 1 && projects[0].IsPublished ? projects[0] : null;
			}
		}

		private void OnSelectedFilesChanged(FilesListSelectedFilesChangedEvent e)
		{
			_selectedFiles = e.SelectedFiles ?? new IProjectFile[0];
			Menu.Enabled = PublishedProject != null;
		}

		private void Menu_Showing(object sender, EventArgs e)
		{
			// The entries of the last opening go, with their dynamic actions.
			while (Menu.Items.Count > 0)
			{
				var item = Menu.Items[0];
				Menu.RemoveAt(0);
				item.Dispose();
				_actionService.UnregisterDynamicAction(item.Id);
			}
			var project = PublishedProject;
			if (project != null)
			{
				var client = _commuteClientFactory.CreateCommuteClient(project.PublishProjectOperation.ServerUri);
				foreach (var phase in client.GetProjectPhases(project.Guid).OrderBy(phase => phase.Order))
				{
					Menu.Add((IDynamicAction)_fileActionBuilder.Build(phase.Name, project, _selectedFiles));
				}
			}
			Menu.UpdateCommandBar();
		}

		private static readonly Dictionary<string, Func<string>> LocalizedPhases = new Dictionary<string, Func<string>>(StringComparer.OrdinalIgnoreCase)
		{
			{ "Preparation", () => StringResources.Phase_Preparation },
			{ "Translation", () => StringResources.Phase_Translation },
			{ "Review", () => StringResources.Phase_Review },
			{ "Finalisation", () => StringResources.Phase_Finalisation }
		};

		/// <summary>
		/// The display name of one of the four standard phases; a custom phase of the server keeps its own name.
		/// </summary>
		public static string GetLocalizedPhaseString(string phase)
		{
			if (phase != null && LocalizedPhases.TryGetValue(phase, out var localized))
			{
				return localized();
			}
			return phase;
		}
	}
}
