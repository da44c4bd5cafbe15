/*
 * Exercises TranslationStudioCommonModule the way the bootstrapper drives it, by calling
 * Initialize and then StartServices on a container. Services that other modules would register are
 * faked before anything is resolved. On top of that, the tests cover the open-files validator and
 * open file executer, the field group template server browser, persistence in the credential
 * store, the global regions client behind the connectivity handler (served by a local
 * HttpListener), and the language picker's recent list and licence cap.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.GlobalRegions;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Implementation.Services;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.Platform.UI.FlagsControls;
using Garletor.Platform.UI.FlagsControls.SelectAware;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Service;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.ViewModel;
using Garletor.TranslationStudio.Common.Settings;
using Garletor.TranslationStudio.Common.Tasks;
using Garletor.TranslationStudio.Common.TranslationProvider;
using Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Moq;
using Xunit;

namespace Garletor.TranslationStudio.Tests
{
	/// <summary>
	/// The common layer's module as the program's bootstrapper runs it, the credentials its provider service
	/// keeps, and the global regions client the sign-in rests on.
	/// </summary>
	public class CommonModuleTests
	{
		[Fact]
		public void ModuleRegistersItsServicesAndStartsTheProviderServiceWithTheStoredCredentials()
		{
			var container = new SimpleInjectorContainerWrapper();
			var module = new TranslationStudioCommonModule();
			module.Initialize(container);
			// The credential store, which another module of the program registers.
			var store = new TranslationProviderCredentialStore(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
			// The store and the window must be registered before StartServices, which builds the
			// provider service from them.
			container.Register<ITranslationProviderCredentialStore>(() => store, Garletor.Platform.Interfaces.DI.Lifestyle.Singleton);
			// The window the provider cache asks for passwords over, which the platform registers.
			container.Register(() => new Mock<IStudioWindow>().Object, Garletor.Platform.Interfaces.DI.Lifestyle.Singleton);

			module.StartServices(container);

			var service = container.GetInstance<ITranslationProviderService>();
			// StartServices also publishes the very same instance in GlobalServices.
			Assert.Same(service, GlobalServices.Context.GetService<ITranslationProviderService>());
			Assert.Same(store, service.TranslationProviderCredentialStore);
			Assert.IsType<InteractiveTranslationProviderCache>(service.TranslationProviderCache);
			// The provider service's cache is the container's registered cache, not a copy.
			Assert.Same(container.GetInstance<ITranslationProviderCache>(), service.TranslationProviderCache);
			Assert.IsType<ManualTasksSelector>(container.GetInstance<IManualTasksSelector>());
			Assert.IsType<UserRegistryStorage>(container.GetInstance<IUserStorage>());
		}

		[Fact]
		public void ModulesOpenFilesCheckOpensTargetFilesAndACloudFileOnlyWithAnOpenLocalTask()
		{
			var container = new SimpleInjectorContainerWrapper();
			new TranslationStudioCommonModule().Initialize(container);
			var validator = container.GetInstance<IOpenFilesValidator>();
			var project = new Mock<IProject>();
			// Every file shares the one project mock, so setting IsLCProject later changes how all
			// of them are judged.
			ITranslatableFile File(bool isSource, params ITaskFile[] history)
			{
				var file = new Mock<ITranslatableFile>();
				file.Setup(f => f.IsSource).Returns(isSource);
				file.Setup(f => f.Project).Returns(project.Object);
				file.Setup(f => f.TaskFileHistory).Returns(history);
				return file.Object;
			}
			// The task is locally executable and comes from an imported template; only the
			// completion of its task file varies.
			ITaskFile TaskFile(bool complete)
			{
				var task = new Mock<IManualTask>();
				task.Setup(t => t.IsLocallyExecutable).Returns(true);
				task.Setup(t => t.ManualTaskTemplate.IsImported).Returns(true);
				var taskFile = new Mock<ITaskFile>();
				taskFile.Setup(t => t.IsComplete).Returns(complete);
				taskFile.Setup(t => t.Task).Returns(task.Object);
				return taskFile.Object;
			}
			var target = File(false);
			var source = File(true);

			// In a project that is not a cloud project, a target file can be opened.
			Assert.True(validator.CanOpenFiles(new IProjectFile[] { target }));
			// Of a target and a source file, only the source file is reported as invalid.
			Assert.Equal(new IProjectFile[] { source }, validator.GetInvalidFiles(new IProjectFile[] { target, source }));
			project.Setup(p => p.IsLCProject).Returns(true);
			// In a cloud project, a file whose only task file is complete cannot be opened. Adding
			// a task file that is still open makes the same check pass.
			Assert.False(validator.CanOpenFileInEditor(File(false, TaskFile(true)), false));
			Assert.True(validator.CanOpenFileInEditor(File(false, TaskFile(true), TaskFile(false)), false));
		}

		[Fact]
		public void ModulesServerBrowserListsTheServersTemplatesAfterAnErrorReadingThemAndShowsThePickedOneTillCleared()
		{
			var container = new SimpleInjectorContainerWrapper();
			new TranslationStudioCommonModule().Initialize(container);
			var client = new Mock<Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.IServerBasedTranslationMemoryClient>();
			int calls = 0;
			// The first call throws and every later call returns the two templates, so one failed
			// read can be followed by a good one.
			client.Setup(c => c.GetFieldGroupTemplates()).Returns(() => calls++ == 0
				? throw new InvalidOperationException("server down")
				: new[] { new FieldGroupTemplateEntity { Name = "Legal" }, new FieldGroupTemplateEntity { Name = "Medical" } });
			var server = new TranslationProviderServer(new Uri("https://tm.example/"), client.Object);
			var browser = (FieldGroupTemplateServerBrowser)container.GetInstance<IBrowserFactory>().GetFieldGroupTemplateServerBrowser();
			browser.TranslationProviderServer = server;
			var textBox = new System.Windows.Forms.TextBox();
			browser.SelectedServerObjectTextBox = textBox;

			// The first read of BrowserDialog meets the server error; the dialog read after it
			// shows no error.
			Assert.True(browser.BrowserDialog.HasErrors);
			var dialog = browser.BrowserDialog;
			Assert.False(dialog.HasErrors);
			// Index 1 is the "Medical" template, in the order the client returns them.
			var medical = server.GetFieldsTemplates()[1];
			dialog.SelectedServerObject = medical;
			Assert.Equal("Medical", dialog.SelectedServerObjectName);
			// Setting the selected template writes its name into the attached text box.
			browser.SelectedFieldsTemplate = medical;
			Assert.Equal("Medical", textBox.Text);
			Assert.True(browser.ShowSplit);
			// The first context menu item clears the selection and puts the no-template text back
			// in the box.
			browser.ContextMenuStrip.Items[0].PerformClick();
			Assert.Null(browser.GetSelectedServerObject());
			Assert.Equal(Garletor.TranslationStudio.Common.StringResources.TmServerBrowser_NoTemplate, textBox.Text);
			dialog.Dispose();
			browser.Dispose();
		}

		[Fact]
		public void CredentialsToKeepAreReadBackByANewStoreAndOthersAreNot()
		{
			var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			var kept = new Uri("sdltm.file:///C:/memories/kept.sdltm");
			var forgotten = new Uri("sdltm.file:///C:/memories/forgotten.sdltm");
			var store = new TranslationProviderCredentialStore(path);
			// The true flag marks a credential to persist; the other is kept only in memory.
			store.AddCredential(kept, new TranslationProviderCredential("secret", true));
			store.AddCredential(forgotten, new TranslationProviderCredential("other", false));

			// A second store on the same path reads back only the persisted credential. The file
			// never contains the secret as plain text.
			var reloaded = new TranslationProviderCredentialStore(path);
			reloaded.LoadStoredCredentials();

			Assert.DoesNotContain("secret", File.ReadAllText(path));
			Assert.Equal("secret", reloaded.GetCredential(kept).Credential);
			Assert.Null(reloaded.GetCredential(forgotten));
			File.Delete(path);
		}

		[Fact]
		public async Task RegionsComeFromTheGlobalApiThroughTheConnectivityHandlerWhichTakesAGatewayErrorAsOffline()
		{
			// Binding to port 0 lets the system pick a free port. The listener is stopped again,
			// so the HttpListener can take that port.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			var connectivity = new Mock<INetworkConnectivity>();
			connectivity.Setup(c => c.Status).Returns(ConnectivityStatus.Online);
			// The mocked Update hands back true as its out value, which tells the handler the
			// status changed so that it publishes the change.
			bool changed = true;
			connectivity.Setup(c => c.Update(It.IsAny<ConnectivityStatus>(), out changed));
			var checker = new Mock<INetworkConnectionChecker>();
			checker.Setup(c => c.HasInternetConnection()).Returns(true);
			var events = new Mock<IEventAggregator>();
			var handlers = new ConnectivityHandlerFactory(new Microsoft.Extensions.Logging.Abstractions.NullLoggerFactory(), connectivity.Object, events.Object, checker.Object);

			using (var http = new HttpListener())
			{
				http.Prefixes.Add("http://localhost:" + port + "/");
				http.Start();
				// The server answers exactly two requests: the first with 200 and, for the regions
				// path, the region list; the second with 503.
				var serve = Task.Run(async () =>
				{
					foreach (var status in new[] { 200, 503 })
					{
						var context = await http.GetContextAsync();
						var body = Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath == "/global/v1/regions"
							? "{\"regions\":[{\"regionCode\":\"eu\",\"name\":\"Europe\",\"endpoints\":{\"apiEndpoint\":\"eu.example\",\"uiEndpoint\":\"ui.eu.example\",\"studioNotificationEndpoint\":\"push.eu.example\"}}]}"
							: "{}");
						context.Response.StatusCode = status;
						context.Response.ContentType = "application/json";
						context.Response.OutputStream.Write(body, 0, body.Length);
						context.Response.Close();
					}
				});

				var client = new ApiClientFactory<GlobalRegionsService>("http://localhost:" + port, options => { })
					.AddHandler(handlers.MakeConnectivityHandler()).Build();
				var regions = await client.GetRegionsAsync();
				// A successful response marks the connectivity as online.
				connectivity.Verify(c => c.Update(ConnectivityStatus.Online, out changed));
				// The 503 answer makes the call throw, and the handler marks the connectivity as
				// offline.
				await Assert.ThrowsAnyAsync<Exception>(() => client.GetRegionsAsync());
				// Awaiting the server task ensures both requests were served before the results
				// are checked.
				await serve;

				var region = Assert.Single(regions.Regions);
				Assert.Equal("eu", region.RegionCode);
				Assert.Equal("Europe", region.Name);
				Assert.Equal("ui.eu.example", region.Endpoints.UiEndpoint);
				connectivity.Verify(c => c.Update(ConnectivityStatus.Offline, out changed));
				// Going offline is also published as a connectivity change event.
				events.Verify(e => e.Publish(It.Is<StudioConnectivityStatusChanged>(x => x.NewConnectivityStatus == ConnectivityStatus.Offline)));
			}
		}

		/// <summary>
		/// The open file executer the module's factory makes for a project (the files view's open actions ask for
		/// it): a reference file is not opened where it may not be downloaded, a local project's bilingual target
		/// file is; offline, a cloud file opens only with its task accepted and its file downloaded.
		/// </summary>
		[Fact]
		public async Task ModulesOpenFileExecuterOpensBilingualTargetFilesAndACloudFileOfflineOnlyWithItsTaskAccepted()
		{
			// The executer's dependencies resolve from the container, so every service they need
			// is registered first as a singleton fake.
			var container = new SimpleInjectorContainerWrapper();
			new TranslationStudioCommonModule().Initialize(container);
			var messages = new Mock<IMessageService>();
			var apiContext = new Mock<IApiContext>();
			var cloud = new Mock<ILanguageCloudService>();
			cloud.Setup(c => c.ApiContext).Returns(apiContext.Object);
			void Fake<T>(T instance) where T : class => container.Register(() => instance, Garletor.Platform.Interfaces.DI.Lifestyle.Singleton);
			Fake(messages.Object);
			Fake(cloud.Object);
			Fake(new Mock<IApiClientBuilder>().Object);
			Fake(new Mock<IEventAggregator>().Object);
			Fake<Microsoft.Extensions.Logging.ILoggerFactory>(Microsoft.Extensions.Logging.Abstractions.NullLoggerFactory.Instance);
			Fake(new Mock<Garletor.Desktop.Platform.DispatcherWrapper.IApplicationDispatcher>().Object);
			Fake(new Mock<Garletor.Platform.Interfaces.SystemIO.IFile>().Object);
			Fake(new Mock<IUserSettingsService>().Object);
			Fake(new Mock<Garletor.Desktop.Platform.Implementation.Notifications.Interfaces.INotificationShower>().Object);
			Fake(new Mock<IJobService>().Object);
			Fake(new Mock<Garletor.TranslationStudio.Common.Files.Actions.ITranslatableTasksHandlerNotifier>().Object);
			Fake(new Mock<Garletor.TranslationStudio.Api.Editor.IEditorService>().Object);
			Fake(new Mock<Garletor.Desktop.Platform.INetworkConnectivity>().Object);
			var factory = container.GetInstance<Garletor.TranslationStudio.Api.ProjectManagement.IOpenFileExecuterFactory>();
			var project = new Mock<IProject>();
			// Each target has a current task file and one task in its history. That task file's
			// IsComplete is never set up, so Moq returns false and the task counts as still open.
			ITranslatableFile Target(bool bilingual)
			{
				var file = new Mock<ITranslatableFile>();
				file.Setup(f => f.Project).Returns(project.Object);
				file.Setup(f => f.LatestRevision.IsBilingual).Returns(bilingual);
				file.Setup(f => f.CurrentTaskFile).Returns(new Mock<ITaskFile>().Object);
				// The file's open task of the cloud workflow, which may be worked on here.
				var task = new Mock<IManualTask>();
				task.Setup(t => t.IsLocallyExecutable).Returns(true);
				task.Setup(t => t.ManualTaskTemplate.IsImported).Returns(true);
				var taskFile = new Mock<ITaskFile>();
				taskFile.Setup(t => t.Task).Returns(task.Object);
				file.Setup(f => f.TaskFileHistory).Returns(new[] { taskFile.Object });
				return file.Object;
			}
			var reference = new Mock<IReferenceFile>();
			reference.Setup(f => f.Project).Returns(project.Object);

			var executer = factory.GetOpenFileExecuter(project.Object);

			// A reference file mixed in makes the whole open fail, and an information message is
			// shown.
			Assert.False(await executer.OpenFilesAsync(new IProjectFile[] { Target(true), reference.Object }, false));
			messages.Verify(m => m.ShowInformation(Garletor.TranslationStudio.Common.StringResources.AbstractOpenAction_SelectOnlyTranslatableFiles,
				Garletor.TranslationStudio.Common.StringResources.AbstractOpenAction_CannotOpenFiles));
			// Alone, a bilingual target opens in a project that is not a cloud project.
			Assert.True(await executer.OpenFilesAsync(new IProjectFile[] { Target(true) }, false));
			project.Setup(p => p.IsLCProject).Returns(true);
			// Once the project is a cloud project, the same kind of file is refused with the task
			// permission message.
			Assert.False(await executer.OpenFilesAsync(new IProjectFile[] { Target(true) }, false));
			messages.Verify(m => m.ShowInformation(Garletor.TranslationStudio.Common.StringResources.OpenFilesInEditor_InvalidTaskPermission));
		}

		[Fact]
		public void LanguagesPickerListsTheLanguagesChosenLastFirstAndOnlyOnce()
		{
			var userSettings = new Mock<IUserSettingsService>();
			// A fresh in-memory settings bundle, so no languages from earlier runs are present.
			userSettings.Setup(s => s.UserSettings).Returns(SettingsUtil.CreateSettingsBundle());
			var recentlyUsed = new RecentlyUsedLanguagesSettings(userSettings.Object);
			recentlyUsed.AddLanguages(new[] { new Language("fr-FR"), new Language("de-DE") });
			// Adding de-DE again moves it to the front instead of listing it twice.
			recentlyUsed.AddLanguages(new[] { new Language("de-DE") });

			// A new provider reads the same settings, so the recent list comes through it.
			var items = new LanguageItemsProvider(userSettings.Object).GetAllLanguagesSorted();

			Assert.Equal("de-DE;fr-FR", recentlyUsed.RecentlyUsedLanguagesCodes);
			var german = Assert.Single(items, item => item.IsoCode == "de-DE");
			Assert.Single(items, item => item.IsoCode == "fr-FR");
			// Recently used languages sit in group 0, and other languages such as ja-JP in group
			// 1.
			Assert.Equal(0, german.Group.Order);
			Assert.Contains(items, item => item.IsoCode == "ja-JP" && item.Group.Order == 1);
		}

		[Fact]
		public void LanguagesPickerLiftsTheLicenceCapWhenATargetIsDeselectedBeforeASourceIsChosen()
		{
			var recent = new RecentlyUsedLanguages(string.Empty);
			// The licence allows only one target language.
			var picker = new CustomLanguagesViewModel(Mock.Of<IStudioLicense>(l => l.MaxTargetLanguages == 1), recent,
				new SelectableSupportedFlagsList(recent), new EventAggregator());
			// Selecting one language reaches the cap, so the remaining items are disabled.
			picker.SelectedItems = picker.Items.Where(item => item.IsoCode == "de-DE").ToList();
			picker.OnSelectedItemsChanged();
			Assert.Contains(picker.Items, item => !item.IsEnabled);

			// Clearing the selection before a source is chosen enables every item again.
			picker.SelectedItems = new List<LanguageItem>();
			picker.OnSelectedItemsChanged();
			Assert.All(picker.Items, item => Assert.True(item.IsEnabled));
		}
	}
}
