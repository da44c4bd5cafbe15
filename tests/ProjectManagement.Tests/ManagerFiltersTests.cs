using System;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.ViewModel.ExplorerBar;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	public partial class ProjectManagementServiceTests
	{
		/// <summary>
		/// The manager's explorer bar filters (their view is WPF): the days picked for the due date narrow the projects
		/// list to the projects due between them, as the list's filtering service applies the filter they publish;
		/// clearing them shows every project again.
		/// </summary>
		[Fact]
		public void TheManagersFiltersNarrowItsProjectsListToTheProjectsDueBetweenTheDaysPicked()
		{
			foreach (var (name, due) in new[] { ("Book", new DateTime(2026, 3, 2)), ("Manual", new DateTime(2026, 5, 4)) })
			{
				var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, name, name + ".sdlproj"), English, German, (IProjectTemplate)null);
				project.DueDate = due;
				project.Save();
			}
			_projectManagement.RefreshProjects();
			var builder = CardBuilder();
			var cards = _projectManagement.Projects.Select(builder.GetProjectCardViewModel).ToList();
			var events = _container.GetInstance<IEventAggregator>();
			ProjectFiltersChangedEvent changed = null;
			events.GetEvent<ProjectFiltersChangedEvent>().Subscribe(e => changed = e);
			var filters = new ProjectsFiltersViewModel(events);
			string[] Shown() => _container.GetInstance<IProjectFilteringService>().FilterProjects(cards, null, changed.ProjectFilter).Select(card => card.Name).ToArray();

			filters.SelectedDueDateFrom = new DateTime(2026, 3, 1);
			filters.SelectedDueDateTo = new DateTime(2026, 3, 2);
			Assert.Equal(1, changed.AppliedFiltersCount);
			Assert.Equal(new[] { "Book" }, Shown());
			filters.SelectedDueDateFrom = null;
			filters.SelectedDueDateTo = null;
			Assert.Null(changed.ProjectFilter);
			Assert.Equal(new[] { "Book", "Manual" }, Shown().OrderBy(name => name));
		}
	}
}
