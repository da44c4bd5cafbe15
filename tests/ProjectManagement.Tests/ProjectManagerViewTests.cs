using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Controls.Controls;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.Platform.Interfaces.UI;
using MideLix.ProjectManagement.UI.Events;
using SelectedFilesChangedEvent = Garletor.TranslationStudio.Api.ProjectManagement.SelectedFilesChangedEvent;
using MideLix.ProjectManagement.UI.Helpers;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.Settings;
using MideLix.ProjectManagement.UI.Model.ProjectTypeIcon;
using MideLix.ProjectManagement.UI.ViewModel;
using MideLix.ProjectManagement.UI.ViewModel.Notifications;
using MideLix.ProjectManagement.UI.ViewModel.Reports;
using MideLix.ProjectManagement.UI.ViewModel.Statistics;
using Garletor.TranslationStudio.Common.Statistics;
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

		/// <summary>
		/// A project with a file to translate and no target language yet has nothing left to do, as one with no files.
		/// </summary>
		[Fact]
		public void AProjectsCardWithNoTargetLanguageShowsItDone()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Notes", "Notes.sdlproj"), English, (IProjectTemplate)null);
			project.AddTranslatableFile(WriteFile("intro.po", "msgid \"Close the lid.\"\nmsgstr \"\"\n"), string.Empty);
			var card = (ProjectCardViewModel)CardBuilder().GetProjectCardViewModel(project);

			Assert.Equal(100, card.CompletedPercentage);
		}

		/// <summary>
		/// A project's notification (a job's, say) flags the project's card and shows in the details' notifications of
		/// the project selected; opening the card's notifications takes the flag off.
		/// </summary>
		[Fact]
		public void AProjectsNotificationFlagsItsCardAndShowsInItsDetails()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var events = _container.GetInstance<IEventAggregator>();
			var service = _container.GetInstance<INotificationsService>();
			service.RegisterEvents();
			var card = (ProjectCardViewModel)CardBuilder().GetProjectCardViewModel(project);
			var details = new NotificationsViewModel(events, _container.GetInstance<IManagerCommandsService>(), service,
				Mock.Of<IStudio>(s => s.ActiveWindow.InvokeRequired == false));
			events.Publish(new SelectedProjectChangedEvent(new List<IProject> { project }));
			Assert.False(details.HasNotifications);

			var notification = new Mock<INotification>().SetupAllProperties().Object;
			notification.Id = Guid.NewGuid();
			notification.Owner = project.Guid;
			events.Publish(new AddNotificationOrCreateGroupEvent("Jobs", notification, "Jobs"));

			Assert.True(card.HasNotifications);
			Assert.IsType<CloudNotificationIcon>(card.ProjectTypeIcon);
			Assert.True(details.HasNotifications);
			Assert.Same(notification, details.NotificationsBaseViewModel.GroupNotifications.Single().Notifications.Single());
			events.Publish(new NotificationsExpanderSelectedEvent(project.Guid, true));
			Assert.False(card.HasNotifications);
			Assert.IsNotType<CloudNotificationIcon>(card.ProjectTypeIcon);
		}

		/// <summary>
		/// A project's notifications read in its details stay read when the user picks another project and comes back.
		/// </summary>
		[Fact]
		public void AProjectsReadNotificationsStayReadWhenItIsSelectedAgain()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var other = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Atlas", "Atlas.sdlproj"), English, German, (IProjectTemplate)null);
			var events = _container.GetInstance<IEventAggregator>();
			var service = _container.GetInstance<INotificationsService>();
			service.RegisterEvents();
			// The project's card hands its notifications on to the details.
			var card = CardBuilder().GetProjectCardViewModel(project);
			// A project whose notifications the details show (a cloud project's).
			var details = new NotificationsViewModel(events, Mock.Of<IManagerCommandsService>(s => s.IsProjectSupported(project)), service,
				Mock.Of<IStudio>(s => s.ActiveWindow.InvokeRequired == false));
			events.Publish(new SelectedProjectChangedEvent(new List<IProject> { project }));
			var notification = new Mock<INotification>().SetupAllProperties().Object;
			notification.Id = Guid.NewGuid();
			notification.Owner = project.Guid;
			events.Publish(new AddNotificationOrCreateGroupEvent("Jobs", notification, "Jobs"));
			// The user opens the notifications, closes them, picks the other project and then this one again.
			events.Publish(new NotificationsExpanderSelectedEvent(project.Guid, true));
			events.Publish(new NotificationsExpanderSelectedEvent(project.Guid, false));
			events.Publish(new SelectedProjectChangedEvent(new List<IProject> { other }));
			events.Publish(new SelectedProjectChangedEvent(new List<IProject> { project }));

			Assert.False(details.HasNotifications);
		}

		/// <summary>
		/// A project's reports tab lists its reports (an analysis for each target language) by language; the report
		/// picked is rendered to the page the tab shows, and the delete command deletes it once the user confirms.
		/// </summary>
		[Fact]
		public void AProjectsReportsTabShowsTheReportPickedAndDeletesIt()
		{
			var project = PreparedProject();
			var events = _container.GetInstance<IEventAggregator>();
			var shown = new ManualResetEventSlim();
			events.GetEvent<ReportHtmlContentChanged>().Subscribe(_ => shown.Set());
			var messages = Mock.Of<IMessageService>(m => m.AskYesNoQuestion(It.IsAny<string>(), It.IsAny<string>()) == Buttons.Yes);
			var reports = (ReportsViewModel)new ReportsViewModelBuilder(_container.GetInstance<IExceptionHandlingService>(), messages, events,
				_container.GetInstance<IReportCacheService>()).GetReportsViewModel(project);
			var explorer = (ReportsExplorerBarViewModel)reports.ReportsExplorerBarViewModel;

			Assert.Equal(2, explorer.AllReports.Count);
			Assert.Null(reports.SelectedReport);
			explorer.SelectedReport = explorer.Reports.First();
			Assert.Same(explorer.SelectedReport, reports.SelectedReport);
			// The page is rendered on a worker and written back on the window's thread.
			for (var i = 0; i < 1200 && !shown.IsSet; i++)
			{
				System.Windows.Forms.Application.DoEvents();
				Thread.Sleep(50);
			}
			Assert.True(shown.IsSet);
			Assert.Contains("<task name=\"analyse\"", File.ReadAllText(((ReportContentViewModel)reports.ReportContentViewModel).ReportHtmlUri));

			var deleted = explorer.SelectedReport;
			reports.DeleteReportCommand.Execute(null);
			Assert.DoesNotContain(deleted, explorer.AllReports);
			Assert.DoesNotContain(deleted, project.AutomaticTasks.SelectMany(task => task.Reports));
			Assert.Same(explorer.AllReports.Single(), explorer.SelectedReport);
		}

		/// <summary>
		/// The feedback the user gives on the manager view (a rating and words) goes to the telemetry; the view offers it
		/// as the user's telemetry setting allows.
		/// </summary>
		[Fact]
		public void TheManagerViewsFeedbackGoesToTheTelemetry()
		{
			Assert.IsType<ManagerViewTelemetryService>(_container.GetInstance<IManagerViewTelemetryService>());
			var telemetry = new Mock<ITelemetryService>();
			var feedback = new ManagerFeedbackViewModel(new ManagerViewTelemetryService(telemetry.Object, _container.GetInstance<ITelemetrySettings>()));

			Assert.False(feedback.IsTelemetryEnabled);
			feedback.SaveFeedbackCommand.Execute(new ManagerViewFeedback { Rating = 4, Feedback = "Clear" });
			telemetry.Verify(t => t.TrackEvent(It.Is<TrackingEvent>(e => e.EventName == "Manager View Feedback"
				&& e.Properties["Rating"] == "4" && e.Properties["User Feedback"] == "Clear")));
		}
			/// <summary>
		/// The project a card's details show (selected in the manager) gives its analysis statistics expander the words of
		/// all its language directions together, of the direction picked, or of the target file selected. The manager shows
		/// the details of the project types its commands service supports, which the program's local projects are not (see
		/// the README): the project here is one of those over a prepared project's statistics. (The chart's colours are
		/// WPF's, which Mono lacks: the table is shown as percentages, for which no chart is drawn.)
		/// </summary>
		[Fact]
		public void AProjectsDetailsShowItsAnalysisStatistics()
		{
			var prepared = PreparedProject();
			var project = Mock.Of<IProject>(p => p.ProjectType == ProjectType.Batch && p.Guid == prepared.Guid && p.SourceLanguage == prepared.SourceLanguage
				&& p.TargetLanguages == prepared.TargetLanguages && p.LanguageDirections == prepared.LanguageDirections);
			Mock.Get(project).Setup(p => p.GetAnalysisStatistics(It.IsAny<ILanguageDirection>())).Returns<ILanguageDirection>(prepared.GetAnalysisStatistics);
			var statistics = (AnalysisStatisticsViewModel)_container.GetInstance<IAnalysisStatisticsViewModel>();
			var events = _container.GetInstance<IEventAggregator>();
			statistics.SelectedIndexDisplayFormat = (int)DisplayFormat.Percent;
			events.Publish(new SelectedProjectChangedEvent(new List<IProject> { project }));

			Assert.Equal(new[] { "" }.Concat(project.TargetLanguages.Select(l => l.IsoAbbreviation)), statistics.LanguagePairItems.Select(l => l.TargetIso));
			Assert.Equal(6, statistics.Statistics.Total.Words);
			Assert.Equal((1.0).ToString("P1"), statistics.AnalysisStatisticModels.Single(m => m.Name == Garletor.TranslationStudio.Common.StringResources.FileListControl_New).Value);
			Assert.True(statistics.AnalysisStatisticModels.Last().IsTotal);
			statistics.SelectedLanguagePairItem = statistics.LanguagePairItems[2];
			Assert.Equal(3, statistics.Statistics.Total.Words);

			var file = prepared.GetTranslatableFiles(prepared.TargetLanguages[0]).Single();
			events.Publish(new SelectedFilesChangedEvent(project.Guid, new List<IProjectFile> { file }));
			Assert.False(statistics.IsLanguageSelectionEnabled);
			Assert.Same(statistics.LanguagePairItems[1], statistics.SelectedLanguagePairItem);
			Assert.Equal(3, statistics.Statistics.Total.Words);
		}
			/// <summary>
		/// The details a project's card opens (the project selected in the manager) show the project's details (its name,
		/// location, ...) and its languages in their project details expander.
		/// </summary>
		[Fact]
		public void AProjectsDetailsShowTheProjectsDetailsAndLanguages()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var details = _container.GetInstance<IExpandersViewModel>().ProjectDetailsExpanderViewModel;
			_container.GetInstance<IEventAggregator>().Publish(new SelectedProjectChangedEvent(new List<IProject> { project }));

			Assert.Same(project, details.Project);
			var name = details.ProjectDetails.Single(d => d.Name == Garletor.TranslationStudio.Common.StringResources.ProjectDetail_Name);
			Assert.Equal("Book", name.GetValue(project));
			var languages = details.Languages.Single();
			Assert.Equal(English, languages.SourceLanguage.Language);
			Assert.Equal(German, languages.TargetLanguages.Single().Language);
		}

		/// <summary>
		/// A statistics expander's button taking the focus tells the expander's state (shown or hidden) for the project,
		/// which the project's statistics views follow.
		/// </summary>
		[Fact]
		public void AStatisticsExpandersButtonTellsTheExpandersStateForItsProject()
		{
			var project = Mock.Of<IProject>(p => p.ProjectType == ProjectType.Batch && p.Guid == Guid.NewGuid());
			var events = _container.GetInstance<IEventAggregator>();
			var analysis = (AnalysisStatisticsViewModel)_container.GetInstance<IAnalysisStatisticsViewModel>();
			var confirmation = (ConfirmationStatisticsViewModel)_container.GetInstance<IConfirmationStatisticsViewModel>();
			var told = new List<(Guid, bool)>();
			events.GetEvent<AnalysisStatisticsExpanderSelectedEvent>().Subscribe(e => told.Add((e.ProjectId, e.IsVisible)));
			events.GetEvent<ConfirmationStatisticsExpanderSelectedEvent>().Subscribe(e => told.Add((e.ProjectId, e.IsVisible)));
			// The project the manager selected (its statistics aside).
			analysis.Project = confirmation.Project = project;
			analysis.IsAnalysisStatisticsExpanded = true;

			analysis.GotFocusCommand.Execute(null);
			confirmation.GotFocusCommand.Execute(null);
			Assert.Equal(new[] { (project.Guid, true), (project.Guid, false) }, told);
		}
	}
}
