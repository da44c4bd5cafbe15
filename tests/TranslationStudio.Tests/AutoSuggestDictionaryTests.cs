/*
 * Builds a small file-based en-US to de-DE memory in a fresh temp folder, then generates an
 * AutoSuggest dictionary from it. The jobs that do the work come from the same request factory the
 * wizard uses and run through the global job service. Afterwards the dictionary file is checked
 * through AutoSuggestUtil and by querying its phrase table directly with SQLite. Because the test
 * registers services globally, it shares a collection with the other tests that do the same, so
 * these tests never run in parallel.
 */
using System;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Threading;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common.AutoSuggest;
using Garletor.TranslationStudio.Common.AutoSuggest.WizardPages;
using Garletor.TranslationStudio.Common.TranslationProvider;
using Moq;
using Xunit;
using PlatformModule = Garletor.Desktop.Platform.PlatformModule;

namespace Garletor.TranslationStudio.Tests
{
	/// <summary>
	/// An AutoSuggest dictionary generated from a file-based memory by the jobs the dictionary wizard runs.
	/// </summary>
	// Jobs run through the program's global services, which one test at a time may hold.
	[Collection("Global services")]
	public class AutoSuggestDictionaryTests
	{
		private static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
		private static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");

		/// <summary>
		/// Polls up to 1200 times at 50 ms, about a minute in all. Application.DoEvents pumps the
		/// message queue on each pass, so any job work posted back to this thread can go on. The
		/// test fails if the job has not finished by then.
		/// </summary>
		private static IJob WaitFor(IJob job)
		{
			for (int i = 0; i < 1200 && !job.IsFinished; i++)
			{
				System.Windows.Forms.Application.DoEvents();
				Thread.Sleep(50);
			}
			Assert.True(job.IsFinished);
			return job;
		}

		private static TranslationUnit Unit(string source, string target)
		{
			var s = new Segment(En);
			s.Add(source);
			var t = new Segment(De);
			t.Add(target);
			return new TranslationUnit(s, t);
		}

		[Fact]
		public void TheWizardsJobsGenerateADictionaryOfThePhrasesOfAMemory()
		{
			var container = new SimpleInjectorContainerWrapper();
			// The platform module fills the container. The two services are then placed in
			// GlobalServices, because the jobs reach them from there rather than from the
			// container.
			new PlatformModule().Initialize(container);
			GlobalServices.Context.RegisterService(container.GetInstance<IJobService>());
			GlobalServices.Context.RegisterService(container.GetInstance<IUserSettingsService>());

			// A GUID in "N" format gives each run its own folder, so files left by earlier runs
			// never collide.
			var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			var memoryPath = Path.Combine(folder, "manuals.sdltm");
			var memory = new FileBasedTranslationMemory(memoryPath, "", En, De, FuzzyIndexes.SourceWordBased, BuiltinRecognizers.RecognizeAll);
			// "paper tray" is repeated in three units with "das Papierfach" and "cover" in two
			// with "Abdeckung". These repeated phrases are what the queries at the end expect to
			// find in the dictionary.
			foreach (var unit in new[]
			{
				Unit("Check the paper tray.", "Prüfen Sie das Papierfach."),
				Unit("Empty the paper tray.", "Leeren Sie das Papierfach."),
				Unit("Close the paper tray.", "Schließen Sie das Papierfach."),
				Unit("Open the cover.", "Öffnen Sie die Abdeckung."),
				Unit("Close the cover.", "Schließen Sie die Abdeckung.")
			})
			{
				memory.LanguageDirection.AddTranslationUnit(unit, new ImportSettings());
			}

			// The memory facade needs only the provider service's credential store here, so the
			// service is a mock that returns a store kept in the same temp folder.
			var providerService = new Mock<ITranslationProviderService>();
			providerService.Setup(s => s.TranslationProviderCredentialStore).Returns(new TranslationProviderCredentialStore(Path.Combine(folder, "credentials")));
			var dictionaryPath = Path.Combine(folder, "manuals.bpm");
			var model = new AutoSuggestWizardSharedData { TranslationMemoryFilePath = memoryPath };
			model.TranslationMemoryFacade = new SdltmTranslationMemoryFacade(memoryPath, providerService.Object);
			// The languages are taken from the opened memory, so they match its en-US to de-DE
			// direction.
			model.SourceLanguage = model.TranslationMemoryFacade.SourceLanguage;
			model.TargetLanguage = model.TranslationMemoryFacade.TargetLanguage;
			model.AutoSuggestDictionaryFilePath = dictionaryPath;

			// The factory returns the job's name and its requests; these are scheduled as one
			// compound job.
			var (name, requests) = new GenerateDictionaryJobRequestFactory(new Mock<IMessageService>().Object).CreateJob(model);
			var job = WaitFor(GlobalServices.JobService.ScheduleCompoundJob(name, requests));
			Assert.Null(job.Exception);

			Assert.Equal(new LanguagePair(En, De), AutoSuggestUtil.GetAutoSuggestDictionaryLanguagePair(dictionaryPath));
			Assert.True(AutoSuggestUtil.GetAutoSuggestDictionaryWordCount(dictionaryPath) > 0);
			// Reads table T directly: column s holds the source phrase and column t its
			// translation.
			using (var connection = new SQLiteConnection(AutoSuggestUtil.GetConnectionString(dictionaryPath)))
			{
				connection.Open();
				using (var command = new SQLiteCommand("SELECT t FROM T WHERE s = @s", connection))
				{
					command.Parameters.AddWithValue("@s", "paper tray");
					Assert.Equal("das Papierfach", command.ExecuteScalar());
					// The same command is reused with a new parameter value.
					command.Parameters["@s"].Value = "cover";
					Assert.Equal("Abdeckung", command.ExecuteScalar());
				}
			}
		}
	}
}
