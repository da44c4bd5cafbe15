/*
 * The manager's server memory workflows run here against FakeServer, an HTTP server whose replies
 * come from Answer. Each test first signs in through SignedInServer, which stores a token for the
 * server's URL in the identity cache. Most tests then run the creating wizard page to make the
 * memory "Printers" under "/Org". After that they import, export, open it, or change its language
 * pairs. The assertions look at the requests the server recorded and at the objects the manager
 * service keeps. Answer routes by method and path and shares the one TmId with the tests, so every
 * call after creation finds the memory just made.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager.OpenTranslationMemoryWizard.ServerBased;
using Garletor.TranslationStudio.TranslationMemoryManager.ServerBasedTranslationMemoryWizard;
using ServerConnection.Tests;
using Xunit;

namespace Garletor.TranslationMemoryManager.Tests
{
	/// <summary>
	/// Memories on a translation memory server, created and opened through the manager's server memory wizards over
	/// the server connection's translation memory client, against a small HTTP server on 127.0.0.1.
	/// </summary>
	public class ServerMemoryTests
	{
		/// <summary>
		/// There is one id for the whole class: the create POST answers with it, and each
		/// per-memory route in Answer matches only it.
		/// </summary>
		private static readonly Guid TmId = Guid.NewGuid();

		[Fact]
		public void TheServerMemoryWizardsLastPageCreatesTheMemoryOnTheServerAndTheManagerListsIt()
		{
			using (FakeServer server = SignedInServer())
			{
				var data = new ServerBasedTranslationMemoryWizardData(ManagerPlatform.Service)
				{
					Server = new Uri(server.Url),
					OrganizationPath = "/Org",
					Name = "Printers",
					Description = "printer manuals",
					TranslationMemoryLanguageDirections = new[] { new LanguagePair("en-US", "de-DE") }
				};

				// RunPage starts the page's job as the wizard's last page would and waits until
				// the job finishes.
				IJob job = ManagerPlatform.RunPage(new CreatingWizardPage(), data);

				Assert.Equal(JobStatus.Completed, job.Status);
				// Single fails unless the job sent exactly one create request.
				FakeServer.Request create = server.Requests.Single(r => r.Method == "POST" && r.Path == "/api/tm-service/v1/tms");
				// Bodies are compared lower-cased, so the check holds whatever casing the client
				// gives field names or values; "Printers" is found as "printers".
				Assert.Contains("\"name\":\"printers\"", create.Body.ToLowerInvariant());
				Assert.Contains("\"location\":\"/org\"", create.Body.ToLowerInvariant());
				Assert.Contains("\"source\":\"en-us\"", create.Body.ToLowerInvariant());
				// The created object is left on the wizard data and must be the same instance the
				// service lists under its URI.
				var created = Assert.IsAssignableFrom<ServerBasedTranslationMemoryManagementObject>(data.TranslationMemory);
				Assert.Same(created, ManagerPlatform.Service.TranslationMemories[created.Uri]);
				// Its id is the one the create POST answered with.
				Assert.Equal(TmId, created.TranslationMemory.Id);
				Assert.Equal("en-US -> de-DE", Assert.Single(created.LanguageDirections).Name);
			}
		}

		[Fact]
		public void TheImportWizardsLastPageSendsTheUnitsOfATmxFileToTheServerMemory()
		{
			using (FakeServer server = SignedInServer())
			{
				var data = new ServerBasedTranslationMemoryWizardData(ManagerPlatform.Service)
				{
					Server = new Uri(server.Url),
					OrganizationPath = "/Org",
					Name = "Printers",
					TranslationMemoryLanguageDirections = new[] { new LanguagePair("en-US", "de-DE") }
				};
				// The memory is created first, so the import has a server language direction to
				// write to.
				Assert.Equal(JobStatus.Completed, ManagerPlatform.RunPage(new CreatingWizardPage(), data).Status);
				string tmx = System.IO.Path.Combine(ManagerPlatform.NewFolder(), "manuals.tmx");
				// This is a minimal TMX 1.4 file with a single en-US to de-DE unit.
				System.IO.File.WriteAllText(tmx, "<?xml version=\"1.0\"?><tmx version=\"1.4\"><header srclang=\"en-US\" creationtool=\"x\" datatype=\"xml\" "
					+ "segtype=\"sentence\" adminlang=\"en\" o-tmf=\"x\"/><body>"
					+ "<tu><tuv xml:lang=\"en-US\"><seg>Open the cover.</seg></tuv><tuv xml:lang=\"de-DE\"><seg>Öffnen Sie die Abdeckung.</seg></tuv></tu>"
					+ "</body></tmx>");
				var import = new Garletor.TranslationStudio.TranslationMemoryManager.ImportWizard.ImportWizardData(data.TranslationMemory.LanguageDirections.Single()) { ImportFiles = new[] { tmx } };

				// The type argument is given explicitly because the page works on
				// IImportWizardData while the argument is the concrete ImportWizardData.
				IJob job = ManagerPlatform.RunPage<IImportWizardData>(
					new Garletor.TranslationStudio.TranslationMemoryManager.ImportWizard.ImportingWizardPage(), import);

				// On failure the message carries the job's exception and every recorded request.
				Assert.True(job.Status == JobStatus.Completed, job.Exception + string.Join("\n", server.Requests.Select(r => r.ToString())));
				// Units arrive on the memory's tus/doc route under TmId, and Answer replies with
				// one Add result.
				FakeServer.Request added = server.Requests.Single(r => r.Method == "POST" && r.Path == "/api/tm-service/v1/tms/" + TmId + "/tus/doc");
				Assert.Contains("Open the cover.", added.Body);
			}
		}

		[Fact]
		public void TheExportWizardsJobWritesTheServerMemorysUnitsToATmxFile()
		{
			using (FakeServer server = SignedInServer())
			{
				var data = new ServerBasedTranslationMemoryWizardData(ManagerPlatform.Service)
				{
					Server = new Uri(server.Url),
					OrganizationPath = "/Org",
					Name = "Printers",
					TranslationMemoryLanguageDirections = new[] { new LanguagePair("en-US", "de-DE") }
				};
				Assert.Equal(JobStatus.Completed, ManagerPlatform.RunPage(new CreatingWizardPage(), data).Status);
				string tmx = System.IO.Path.Combine(ManagerPlatform.NewFolder(), "printers.tmx");
				var export = new Garletor.TranslationStudio.TranslationMemoryManager.ExportWizard.TmExportSharedWizardData(data.TranslationMemory.LanguageDirections.Single())
				{
					ExportFilePath = tmx,
					ExportToTmx = true
				};

				(string name, IJobRequest[] requests) = ManagerPlatform.Container
					.GetInstance<Garletor.Desktop.Platform.Wizard.Framework.IJobRequestFactory<Garletor.TranslationStudio.TranslationMemoryManager.ExportWizard.TmExportSharedWizardData>>().CreateJob(export);

				IJob job = ManagerPlatform.Run(name, requests);
				Assert.True(job.Status == JobStatus.Completed, job.Exception + string.Join("\n", server.Requests.Select(r => r.ToString())));
				// "Hallo Welt" is the target of the one unit Answer's iterator route serves, so
				// finding it shows that unit reached the file.
				Assert.Contains("Hallo Welt", System.IO.File.ReadAllText(tmx));
			}
		}

		[Fact]
		public void TheServerMemoryWizardNeedsALanguagePair()
		{
			using (FakeServer server = SignedInServer())
			{
				// No language directions are set.
				var data = new ServerBasedTranslationMemoryWizardData(ManagerPlatform.Service) { Server = new Uri(server.Url), Name = "None" };

				// The job fails, and no POST reaches the server, so nothing is created.
				Assert.Equal(JobStatus.Failed, ManagerPlatform.RunPage(new CreatingWizardPage(), data).Status);
				Assert.DoesNotContain(server.Requests, r => r.Method == "POST");
			}
		}

		[Fact]
		public void TheOpenServerMemoryWizardListsTheServersMemoriesAndTheManagerOpensThePicked()
		{
			using (FakeServer server = SignedInServer())
			{
				var data = new OpenServerBasedTmWizardData { ServerConnectionService = StudioPluginManager.Resolve<Garletor.Desktop.Platform.ServerConnectionPlugin.IServerConnectionService>() };

				bool next = ManagerPlatform.ShowAndLeavePage(new SelectTmWizardPage(), data, control =>
				{
					// The controls are found by name inside the page's control and set as a user
					// would: first the fake server's URL, then the first listed memory.
					var servers = (ComboBox)((Control)control).Controls.Find("_serverComboBox", true).Single();
					servers.SelectedItem = servers.Items.Cast<Uri>().Single(uri => uri.AbsoluteUri == server.Url);
					var memories = (ListView)((Control)control).Controls.Find("_translationMemoriesListView", true).Single();
					// Answer's list route returns only "Printers", so the first item is that
					// memory.
					memories.Items[0].Selected = true;
				});

				Assert.True(next);
				Assert.Equal("Printers", data.SelectedTranslationMemory.Name);
				Assert.Equal(new LanguagePair("en-US", "de-DE"), new LanguagePair(data.SelectedLanguageDirection.SourceLanguage, data.SelectedLanguageDirection.TargetLanguage));
				var service = (Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryManagementService)ManagerPlatform.Service;
				// OpenServerBasedTranslationMemory is on the concrete service. The object it
				// returns must be the one listed under the URI built from the server URL and the
				// path "/Org/Printers".
				ITranslationMemoryManagementObject opened = service.OpenServerBasedTranslationMemory(data.SelectedTranslationMemory);
				Assert.Same(opened, ManagerPlatform.Service.TranslationMemories[ServerBasedTranslationMemory.GetServerBasedTranslationMemoryUri(new Uri(server.Url), "/Org/Printers")]);
			}
		}

		[Fact]
		public void TheLanguagePairsPageOfAServerMemorysPropertiesAddsThePairChosenOnTheServer()
		{
			using (FakeServer server = SignedInServer())
			{
				var data = new ServerBasedTranslationMemoryWizardData(ManagerPlatform.Service)
				{
					Server = new Uri(server.Url),
					OrganizationPath = "/Org",
					Name = "Printers",
					TranslationMemoryLanguageDirections = new[] { new LanguagePair("en-US", "de-DE") }
				};
				Assert.Equal(JobStatus.Completed, ManagerPlatform.RunPage(new CreatingWizardPage(), data).Status);
				var page = new Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties.LanguageDirectionsSettingsPage
				{
					Context = new Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties.TranslationMemorySetupContext(data.TranslationMemory)
				};
				var control = (Garletor.TranslationStudio.TranslationMemoryManager.Controls.SelectLanguageDirectionsControlBase)page.GetControl();
				// The control starts with the memory's one pair.
				Assert.Equal(new[] { new LanguagePair("en-US", "de-DE") }, control.LanguageDirections);

				Assert.True(control.AddLanguageDirection(CultureInfo.GetCultureInfo("en-US"), CultureInfo.GetCultureInfo("fr-FR")));
				Assert.True(page.ValidateInput());
				// Save sends one PUT of the memory whose pairs carry both the kept de-DE target
				// and the added fr-FR target.
				page.Save();

				FakeServer.Request update = server.Requests.Single(r => r.Method == "PUT" && r.Path == "/api/tm-service/v1/tms");
				Assert.Contains("\"target\":\"fr-fr\"", update.Body.ToLowerInvariant());
				Assert.Contains("\"target\":\"de-de\"", update.Body.ToLowerInvariant());
			}
		}

		[Fact]
		public void TheLanguagePairsPageKeepsAPairOpenForMaintenance()
		{
			using (FakeServer server = SignedInServer())
			{
				var data = new ServerBasedTranslationMemoryWizardData(ManagerPlatform.Service)
				{
					Server = new Uri(server.Url),
					OrganizationPath = "/Org",
					Name = "Printers",
					TranslationMemoryLanguageDirections = new[] { new LanguagePair("en-US", "de-DE") }
				};
				Assert.Equal(JobStatus.Completed, ManagerPlatform.RunPage(new CreatingWizardPage(), data).Status);
				var page = new Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties.LanguageDirectionsSettingsPage
				{
					Context = new Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties.TranslationMemorySetupContext(data.TranslationMemory)
				};
				var control = (Garletor.TranslationStudio.TranslationMemoryManager.Controls.SelectLanguageDirectionsControlBase)page.GetControl();
				// While the memory is open for maintenance, changing its pairs fails validation;
				// once every session is closed, it passes.
				data.TranslationMemory.OpenForMaintenance();

				// This replaces the pairs, so en-US to de-DE is dropped.
				control.LanguageDirections = new[] { new LanguagePair("en-US", "fr-FR") };

				Assert.False(page.ValidateInput());
				Assert.True(data.TranslationMemory.CloseAllSessions(true));
				Assert.True(page.ValidateInput());
			}
		}

		/// <summary>
		/// A server that holds a container, a fields template, a language resources template and, once created, the
		/// memory "Printers" of the organization "/Org"; the user is signed in to it.
		/// </summary>
		private static FakeServer SignedInServer()
		{
			var server = new FakeServer(Answer);
			// The shared platform is started first so that the identity cache can be resolved
			// below.
			_ = ManagerPlatform.Container;
			// The token expires an hour after now, so it stays valid for the test.
			StudioPluginManager.Resolve<IIdentityInfoCache>().SetCredentials(server.Url,
				new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) }, false);
			return server;
		}

		/// <summary>
		/// Answer returns the status and body for one request. Routes are tried in order, so the
		/// specific field template routes come before the prefix that would also match them. A path
		/// under templates/ ending in /fields gets an empty list, any other path under templates/
		/// gets one template, and the bare list path gets a one-item page. A request that no route
		/// matches gets 404.
		/// </summary>
		private static (int, string) Answer(FakeServer.Request request)
		{
			string path = request.Path;
			if (path.StartsWith("/api/resource-management/v1/health") || path.StartsWith("/api/resource-management/v2/health"))
			{
				return (200, "{\"Status\":\"Healthy\",\"VersionInfo\":{\"TmService\":\"3.2.0\"}}");
			}
			if (path.StartsWith("/api/tm-service/v1/containers"))
			{
				return (200, "{\"Items\":[{\"ContainerId\":\"" + Guid.NewGuid() + "\",\"DatabaseServerId\":\"" + Guid.NewGuid() + "\",\"DisplayName\":\"Main\",\"Location\":\"/Org\"}],\"Count\":1}");
			}
			if (path.StartsWith("/api/field-service/v1/templates/") && path.EndsWith("/fields"))
			{
				return (200, "[]");
			}
			if (path.StartsWith("/api/field-service/v1/templates/"))
			{
				return (200, "{\"FieldTemplateId\":\"" + Guid.NewGuid() + "\",\"Name\":\"Fields\",\"Location\":\"/Org\",\"Fields\":[]}");
			}
			if (path.StartsWith("/api/field-service/v1/templates"))
			{
				return (200, "{\"Items\":[{\"FieldTemplateId\":\"" + Guid.NewGuid() + "\",\"Name\":\"Fields\",\"Location\":\"/Org\",\"Fields\":[]}],\"Count\":1}");
			}
			if (path.StartsWith("/api/language-resource-service/v1/templates"))
			{
				return (200, "{\"Items\":[{\"LanguageResourceTemplateId\":\"" + Guid.NewGuid() + "\",\"Name\":\"Resources\",\"Location\":\"/Org\",\"LanguageResources\":[]}],\"Count\":1}");
			}
			if (path == "/api/resource-management/v1/retrievebypath/organization")
			{
				return (200, "\"" + Guid.NewGuid() + "\"");
			}
			if (request.Method == "POST" && path == "/api/tm-service/v1/tms/" + TmId + "/tus/doc")
			{
				return (200, "[{\"Action\":\"Add\",\"ErrorCode\":\"OK\",\"TranslationUnitId\":\"" + Guid.NewGuid() + "\"}]");
			}
			// The iterator is paged by the position in the request body. A request from position 0
			// gets the single unit and a position of 7 to continue from. Any other request gets a
			// null document, which is the empty next page.
			if (path.StartsWith("/api/tm-service/v1/tms/" + TmId + "/tus/iterator"))
			{
				// The first page holds the memory's one unit; the next is empty.
				return request.Body.Contains("\"PositionFrom\":0") || request.Body.Contains("\"positionFrom\":0")
					? (200, "{\"Document\":{\"sourceLanguageCode\":\"en-US\",\"targetLanguageCode\":\"de-DE\",\"files\":[{\"id\":\"f\",\"paragraphUnits\":[{\"id\":\"1\",\"metadata\":{\"tu:id\":\"7\"},"
						+ "\"source\":{\"type\":\"paragraph\",\"children\":[{\"type\":\"segment\",\"segmentNumber\":\"1\",\"children\":[{\"type\":\"text\",\"text\":\"Hello world\"}]}]},"
						+ "\"target\":{\"type\":\"paragraph\",\"children\":[{\"type\":\"segment\",\"segmentNumber\":\"1\",\"children\":[{\"type\":\"text\",\"text\":\"Hallo Welt\"}]}]}}]}]},"
						+ "\"Iterator\":{\"PositionFrom\":7,\"PositionTo\":7,\"ProcessedTranslationUnits\":1,\"ScannedTranslationUnits\":1}}")
					: (200, "{\"Document\":null,\"Iterator\":{\"PositionFrom\":7,\"PositionTo\":7,\"ProcessedTranslationUnits\":0,\"ScannedTranslationUnits\":0}}");
			}
			if (path.StartsWith("/api/tm-service/v1/tms/" + TmId + "/tus/count"))
			{
				return (200, "1");
			}
			if (request.Method == "POST" && path.StartsWith("/api/tm-service/v1/tms/" + TmId + "/fuzzyindex/"))
			{
				return (200, "{\"Id\":\"" + Guid.NewGuid() + "\",\"TranslationMemoryId\":\"" + TmId + "\",\"Status\":\"Done\",\"Statistics\":{\"ReIndexDate\":\"2026-01-01T00:00:00\",\"ProcessedTus\":1}}");
			}
			// Every permission asked for is granted: the names after "&permissions=" are echoed as
			// a JSON array, so "read,write" gives ["read","write"].
			if (path.StartsWith("/api/management/v2/permissions/resource"))
			{
				string permissions = path.Substring(path.IndexOf("&permissions=") + "&permissions=".Length);
				return (200, "[\"" + string.Join("\",\"", permissions.Split(',')) + "\"]");
			}
			// A PUT on the collection route is the update the language pairs page sends; it gets
			// an empty object back.
			if (request.Method == "PUT" && path == "/api/tm-service/v1/tms")
			{
				return (200, "{}");
			}
			// A create POST answers with TmId as a JSON string.
			if (request.Method == "POST" && path == "/api/tm-service/v1/tms")
			{
				return (200, "\"" + TmId + "\"");
			}
			// A GET by id returns the memory on its own, while a query on the collection returns
			// it wrapped as a one-item page.
			if (request.Method == "GET" && (path == "/api/tm-service/v1/tms/" + TmId || path.StartsWith("/api/tm-service/v1/tms?")))
			{
				string tm = "{\"TranslationMemoryId\":\"" + TmId + "\",\"Name\":\"Printers\",\"OwnerId\":\"" + Guid.NewGuid() + "\",\"Location\":\"/Org\","
					+ "\"LanguageDirections\":[{\"LanguageDirectionId\":\"" + Guid.NewGuid() + "\",\"Source\":\"en-US\",\"Target\":\"de-DE\",\"TuCount\":0}],"
					+ "\"Recognizers\":\"RecognizeDates\",\"FuzzyIndexes\":\"SourceWordBased\",\"WordCountFlags\":\"BreakOnHyphen\",\"FuzzyIndexTuningSettings\":{}}";
				return (200, path.Contains("?") ? "{\"Items\":[" + tm + "],\"Count\":1}" : tm);
			}
			return (404, "");
		}
	}
}
