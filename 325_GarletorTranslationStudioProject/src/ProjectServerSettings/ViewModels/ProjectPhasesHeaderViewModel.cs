using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade.Nulls;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Messages;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Models;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Mvvm;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.ViewModels
{
	/// <summary>
	/// The phases of the server's workflow, in their order, each in its colour; the phase picked is sent to the
	/// page's views (a phase changed message), whose assignments then are those of that phase.
	/// </summary>
	public class ProjectPhasesHeaderViewModel : LoadingViewModel
	{
		private readonly IProjectServerFacadeFactory _facadeFactory;
		private readonly ProjectPhasesColors _colors = new ProjectPhasesColors();
		private string _server;
		private IEnumerable<ProjectPhaseItem> _phases = Enumerable.Empty<ProjectPhaseItem>();
		private ProjectPhaseItem _selectedPhase;

		public ProjectPhasesHeaderViewModel()
			: this(ServiceLocator.Default.Resolve<IMessenger>(), ServiceLocator.Default.Resolve<IProjectServerFacadeFactory>())
		{
		}

		public ProjectPhasesHeaderViewModel(IMessenger messenger, IProjectServerFacadeFactory facadeFactory)
			: base(messenger)
		{
			_facadeFactory = facadeFactory ?? new NullProjectServerFacadeFactory();
			Messages.Register<RefreshMessage>(message => Refresh());
		}

		public string Server
		{
			get => _server;
			set
			{
				if (SetProperty(ref _server, value))
				{
					Refresh();
				}
			}
		}

		public IEnumerable<ProjectPhaseItem> Phases
		{
			get => _phases;
			private set => SetProperty(ref _phases, value);
		}

		public ProjectPhaseItem SelectedPhase
		{
			get => _selectedPhase;
			set
			{
				SetProperty(ref _selectedPhase, value);
				Messages.Send(new ProjectPhaseChangedMessage { NewPhaseName = value?.Name });
			}
		}

		/// <summary>
		/// Reads the server's phases; the phase picked stays picked where the server still has it, else the first is.
		/// </summary>
		public Task Refresh()
		{
			if (string.IsNullOrEmpty(Server))
			{
				Phases = Enumerable.Empty<ProjectPhaseItem>();
				SelectedPhase = null;
				return Task.FromResult(0);
			}

			var server = new Uri(Server);
			return Load(async () =>
			{
				var phases = (await _facadeFactory.CreateProjectServerPhases(server).GetDefaultProjectPhases())
					.OrderBy(phase => phase.Order)
					.Select((phase, index) => new ProjectPhaseItem(phase.Name, string.IsNullOrEmpty(phase.CustomName) ? phase.Name : phase.CustomName, _colors.GetPhaseColor(index)))
					.ToList();
				var selected = SelectedPhase?.Name;
				Phases = phases;
				SelectedPhase = phases.FirstOrDefault(phase => phase.Name == selected) ?? phases.FirstOrDefault();
			});
		}
	}
}
