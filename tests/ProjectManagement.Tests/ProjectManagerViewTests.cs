using System.IO;
using System.Linq;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Helpers;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.Settings;
using MideLix.ProjectManagement.UI.ViewModel;
using Moq;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	/// <summary>
	/// The project manager view's projects list and cards over the services its module (025) registers and the program's
	/// projects. The project details (the card's tab) are the test's: they wait in 025.
	/// </summary>
	public partial class ProjectManagementServiceTests
	{
		ProjectCardViewModelBuilder CardBuilder() => new ProjectCardViewModelBuilder(_container.GetInstance<IManagerCommandsService>(),
			Mock.Of<IProjectDetailViewModelBuilder>(b => b.GetProjectDetailViewModel(It.IsAny<IProject>()) == Mock.Of<IProjectDetailViewModel>()),
			_container.GetInstance<IEventAggregator>(), _container.GetInstance<INotificationsService>());

		/// <summary>
		/// The manager's list shows the program's projects' cards sorted by the option picked (picked again, the other way,
		/// which the user's settings keep) and narrowed by the search text, keeping the selected cards still shown. (The
		/// list's view model takes WPF's event arguments in its commands, so Mono can't load it: its services are run here
		/// as it runs them.)
		/// </summary>
		[Fact]
		public void TheManagerListsTheProgramsProjectsSortedAndSearched()
		{
			foreach (var name in new[] { "Book", "Manual", "Atlas" })
			{
				_projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, name, name + ".sdlproj"), English, German, (IProjectTemplate)null).Save();
			}
			_projectManagement.RefreshProjects();
			var builder = CardBuilder();
			var cards = _projectManagement.Projects.Select(builder.GetProjectCardViewModel).ToList();
			var sorting = _container.GetInstance<IProjectSortingService>();
			var filtering = _container.GetInstance<IProjectFilteringService>();

			sorting.GetSortingSettings();
			cards = sorting.Sort(cards, SortingOptions.Alphabetically);
			Assert.Equal(new[] { "Atlas", "Book", "Manual" }, cards.Select(p => p.Name));
			Assert.Equal("• Alphabetically", sorting.GenerateSortingText(SortingOptions.Alphabetically, "Alphabetically"));
			cards = sorting.Sort(cards, SortingOptions.Alphabetically);
			Assert.Equal(new[] { "Manual", "Book", "Atlas" }, cards.Select(p => p.Name));
			sorting.SaveSortingSettings();
			var settings = _container.GetInstance<IUserSettingsService>().UserSettings.GetSettingsGroup<WonderlandSettings>();
			Assert.Equal(SortingOptions.Alphabetically, settings.LastSelectedSortingOption);
			Assert.False(settings.IsAscendingSorting);

			var shown = filtering.PopulateFilteredProjects(filtering.FilterProjects(cards, "ma", null), cards.Take(2), out var selected);
			Assert.Equal("Manual", shown.Single().Name);
			Assert.Equal("Manual", selected.Single().Name);
		}

		/// <summary>
		/// A project's card shows its words (the analysis of each language direction) and how much of it is done.
		/// </summary>
		[Fact]
		public void AProjectsCardShowsItsWordCountAndProgress()
		{
			var project = PreparedProject();
			var card = (ProjectCardViewModel)CardBuilder().GetProjectCardViewModel(project);

			Assert.Equal("Manual", card.Name);
			Assert.Equal(6, card.TotalWordCount);
			Assert.Equal("6 words", card.WordCountLabel);
			Assert.Equal(0, card.CompletedPercentage);
		}
	}
}
