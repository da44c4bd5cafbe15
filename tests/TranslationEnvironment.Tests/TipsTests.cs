/*
 * Checks the tips feature against a tips folder written afresh for each test. Tips.xml lists four
 * tips with their contexts, categories and new flags, and marks one as a welcome tip; one.md gives
 * tip 1 its Markdown content. LoadProvider reads that folder into a TipsProvider bound to an
 * in-memory settings group, and every view model here takes its tips from it. xUnit builds a new
 * instance for each test, so one test's seen tips and folder never reach another, and Dispose
 * deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Implementation.Services;
using Garletor.Desktop.Platform.Services;
using Garletor.RalbeTia.Commands;
using Garletor.RalbeTia.Events;
using Garletor.RalbeTia.Interfaces;
using Garletor.RalbeTia.Model;
using Garletor.RalbeTia.Services;
using Garletor.RalbeTia.Settings;
using Garletor.RalbeTia.ViewModel;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace TranslationEnvironment.Tests
{
	/// <summary>
	/// The useful tips: their content read from the tips folder, the tips a view shows (the new ones
	/// the user has not seen, or all), the tips panel's filters and the pages of the tips windows.
	/// </summary>
	public class TipsTests : IDisposable
	{
		/// <summary>
		/// The GUID gives each test instance its own folder.
		/// </summary>
		private readonly string _folder = Path.Combine(Path.GetTempPath(), "Tips" + Guid.NewGuid().ToString("N"));
		private readonly RalbeTiaSettings _settings;

		public TipsTests()
		{
			Directory.CreateDirectory(_folder);
			// Tip 1's context lists Editor (plus a differently written "editor") and Files, so it
			// appears in both views. Tips 2 and 4 are Editor only and tip 3 is Files only. Tips 1,
			// 3 and 4 are new, and only tip 1 goes on the welcome wizard.
			File.WriteAllText(Path.Combine(_folder, "Tips.xml"),
				"<RalbeTiaContent><WelcomeTitle>Welcome</WelcomeTitle><WelcomeText>Hello</WelcomeText><Tips>" +
				"<Tip Id=\"1\" Context=\"Editor| editor;Files\" Category=\"Editing\" IsNew=\"true\" ShowOnWelcomeWizard=\"true\" Content=\"one.md\"><Title>One</Title></Tip>" +
				"<Tip Id=\"2\" Context=\"Editor\" Category=\"Editing\"><Title>Two</Title><Description>Plain *two*</Description></Tip>" +
				"<Tip Id=\"3\" Context=\"Files\" Category=\"Files\" IsNew=\"true\"><Title>Three</Title></Tip>" +
				"<Tip Id=\"4\" Context=\"Editor\" Category=\"Editing\" IsNew=\"true\"><Title>Four</Title></Tip>" +
				"</Tips></RalbeTiaContent>");
			File.WriteAllText(Path.Combine(_folder, "one.md"), "# One\n\nPress **F3**.");
			// The group comes from a newly created bundle, so no tip starts out as seen.
			var settingsGroup = SettingsUtil.CreateSettingsBundle().GetSettingsGroup("RalbeTiaSettings");
			_settings = new RalbeTiaSettings(() => settingsGroup);
		}

		public void Dispose()
		{
			Directory.Delete(_folder, true);
		}

		private TipsProvider LoadProvider()
		{
			var content = new RalbeTiaContentProvider(NullLoggerFactory.Instance).Load(_folder, "Tips.xml");
			// The converter turns a tip's Markdown into the HTML that GetContent returns.
			return new TipsProvider(content, _settings, _folder, new MarkDownToHtmlConverter(), null);
		}

		[Fact]
		public void ViewShowsItsNewTipsTheUserHasNotSeenOrAllItsTips()
		{
			// Marking tip 4 as seen before loading makes the new-tips view skip it.
			_settings.ConfigureSeenTipsSetting(new List<string> { "4" });
			var provider = LoadProvider();

			// Trace for Editor: the tips are 1, 2 and 4; tip 2 is not new and tip 4 is seen, so
			// only 1 remains. With true, all three come back in file order.
			Assert.Equal(new[] { "1" }, provider.GetContextSpecificTips("Editor", false, null, null).Select(t => t.TipInfo.Id));
			Assert.Equal(new[] { "1", "2", "4" }, provider.GetContextSpecificTips("Editor", true, null, null).Select(t => t.TipInfo.Id));
			// Both Files tips, 1 and 3, are new and unseen.
			Assert.Equal(new[] { "1", "3" }, provider.GetContextSpecificTips("Files", false, null, null).Select(t => t.TipInfo.Id));
			Assert.Equal(new[] { "1" }, provider.GetWelcomeWizardTips().Select(t => t.TipInfo.Id));
			Assert.True(_settings.IsConfiguredToShowRalbeTia());
			// The seen-tip time reads 5, the same value the window test passes to its TimeTracker.
			Assert.Equal(5, _settings.GetSeenTipTime());

			var tips = provider.GetAllTips();
			// Tip 1 has a content file, so its content is one.md rendered. Tip 2 has none, so its
			// description's Markdown is rendered instead.
			Assert.Contains("<strong>F3</strong>", tips[0].GetContent());
			Assert.Contains("<em>two</em>", tips[1].GetContent());
			// A missing content file yields null instead of an exception.
			Assert.Null(new RalbeTiaContentProvider(NullLoggerFactory.Instance).Load(_folder, "Missing.xml"));
		}

		[Fact]
		public void TipsPanelSwitchesBetweenAllAndNewTipsAndTheirCommandsFollow()
		{
			var eventAggregator = new EventAggregator();
			// TipsService hands the view model the provider; its other members return null or do
			// nothing.
			var viewModel = new TipsViewPartViewModel(eventAggregator, new TipsService(LoadProvider()), "Editor", null, null);
			viewModel.Refresh();
			// After Refresh the panel shows all three Editor tips. That is why AllTipsCommand is
			// disabled as the current filter and NewTipsCommand is enabled.
			Assert.Equal(3, viewModel.FilteredTips.Count);
			var allTips = viewModel.GetCommand("AllTipsCommand");
			var newTips = viewModel.GetCommand("NewTipsCommand");
			Assert.False(allTips.CanExecute(null));
			Assert.True(newTips.CanExecute(null));
			var changes = 0;
			allTips.CanExecuteChanged += (s, e) => changes++;

			// Nothing is seen in this test, so the new Editor tips are 1 and 4. The switch raises
			// CanExecuteChanged on the all-tips command exactly once.
			newTips.Execute(null);

			Assert.Equal(new[] { "1", "4" }, viewModel.FilteredTips.Select(t => t.TipInfo.Id));
			Assert.True(allTips.CanExecute(null));
			Assert.False(newTips.CanExecute(null));
			Assert.Equal(1, changes);
			// An unknown command name gives null.
			Assert.Null(viewModel.GetCommand("NoSuchCommand"));
		}

		[Fact]
		public void TipsWindowGoesFromTheWelcomePageToTheTipsAndFromAllTipsToATipOfItsCategory()
		{
			var eventAggregator = new EventAggregator();
			var provider = LoadProvider();
			var stopWatch = new FakeStopWatch();
			var timeTracker = new TimeTracker(5, stopWatch);
			var welcome = new WelcomeViewModel(eventAggregator, null, null, "Hello", null, "Welcome");
			// The wizard starts at index 0 of the welcome tips, which hold only tip 1, so Next
			// cannot run.
			var wizard = new TipsWizardViewModel(eventAggregator, null, timeTracker, provider.GetWelcomeWizardTips(), 0);
			var all = new AllTipsViewModel(eventAggregator, null, provider.GetAllTips());
			// The host starts on the first page in its list.
			using (var host = new HostViewModel(eventAggregator, new List<IRalbeTiaViewModel> { welcome, wizard, all }))
			{
				Assert.Same(welcome, host.CurrentPage);
				welcome.ShowTipsCommand.Execute(null);
				Assert.Same(wizard, host.CurrentPage);
				Assert.Equal("1", wizard.CurrentTip.TipInfo.Id);
				Assert.False(wizard.NextCommand.CanExecute(null));

				// The page is chosen by the view model's type name.
				eventAggregator.Publish(new ShowPageEvent("AllTipsViewModel"));
				// Categories group tips by their Category attribute: Editing holds 1, 2 and 4, and
				// Files holds 3.
				Assert.Equal(new[] { "Editing", "Files" }, all.Categories.Select(c => c.Key));
				var four = all.Categories[0].Single(t => t.TipInfo.Id == "4");
				// Opening tip 4 returns to the wizard, which now walks all tips of that category.
				// Tip 4 is third of 1, 2 and 4, hence "3 / 3" and no Next.
				four.OpenTipCommand.Execute(null);

				Assert.Same(wizard, host.CurrentPage);
				Assert.Equal("4", wizard.CurrentTip.TipInfo.Id);
				Assert.True(wizard.ShowAllTips);
				Assert.Equal("3 / 3", wizard.Position);
				Assert.False(wizard.NextCommand.CanExecute(null));

				// The tip shown long enough counts as seen when the user moves on.
				stopWatch.Elapsed = TimeSpan.FromSeconds(6);
				wizard.PreviousCommand.Execute(null);
				Assert.Equal("2", wizard.CurrentTip.TipInfo.Id);
				Assert.Equal(new[] { "4" }, timeTracker.SeenTips);
				// Each page is listed once, in first-visit order, although the wizard was shown
				// twice.
				Assert.Equal(new[] { "WelcomeViewModel", "TipsWizardViewModel", "AllTipsViewModel" }, host.GetVisitedPages());
			}
		}

		private class TipsService : IRalbeTiaService
		{
			public TipsService(ITipsProvider provider)
			{
				Provider = provider;
			}

			public RalbeTiaContent RalbeTiaContent => null;
			public ITipsProvider Provider { get; }
			public IRalbeTiaSettings Settings => null;
			public bool IsStarted => true;
			public void Start() { }
			public void Stop() { }
		}

		/// <summary>
		/// The test sets Elapsed itself, so time passes without waiting; Restart sets it back to
		/// zero.
		/// </summary>
		private class FakeStopWatch : IStopWatchAdapter
		{
			public TimeSpan Elapsed { get; set; }
			public bool IsRunning { get; private set; }
			public void Start() => IsRunning = true;
			public void Stop() => IsRunning = false;
			public void Restart() => Elapsed = TimeSpan.Zero;
		}
	}
}
