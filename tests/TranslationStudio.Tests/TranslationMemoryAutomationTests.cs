/*
 * Creates a two-unit file-based memory and clears the tokenization signature of its units with
 * SQL, so that a freshly opened instance reports that it needs re-indexing. Backup, upgrade and
 * re-index requests then run as one compound job built by the registered request factory. The test
 * checks that the job ended without exception, that the re-index request completed, that the
 * backup file exists and that the log names the memory's path. Reopening the file must no longer
 * ask for re-indexing.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Threading;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Jobs;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Wizard;
using Xunit;
using PlatformModule = Garletor.Desktop.Platform.PlatformModule;

namespace Garletor.TranslationStudio.Tests
{
	/// <summary>
	/// The memory automation wizard's jobs, as the common layer's module registers their factory, backing up,
	/// upgrading and re-indexing a memory whose units an older version indexed.
	/// </summary>
	// Jobs run through the program's global services, which one test at a time may hold.
	[Collection("Global services")]
	public class TranslationMemoryAutomationTests
	{
		private static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
		private static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");

		/// <summary>
		/// Builds one English-to-German unit with a single text run on each side.
		/// </summary>
		private static TranslationUnit Unit(string source, string target)
		{
			var s = new Segment(En);
			s.Add(source);
			var t = new Segment(De);
			t.Add(target);
			return new TranslationUnit(s, t);
		}

		[Fact]
		public void TheWizardsJobsBackUpUpgradeAndReindexAMemoryAndLogWhatTheyDid()
		{
			var container = new SimpleInjectorContainerWrapper();
			new PlatformModule().Initialize(container);
			new TranslationStudioCommonModule().Initialize(container);
			var jobService = container.GetInstance<IJobService>();

			var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			var path = Path.Combine(folder, "manuals.sdltm");
			var created = new FileBasedTranslationMemory(path, "", En, De, FuzzyIndexes.SourceWordBased, BuiltinRecognizers.RecognizeAll);
			created.LanguageDirection.AddTranslationUnit(Unit("Open the cover.", "Öffnen Sie die Abdeckung."), new ImportSettings());
			created.LanguageDirection.AddTranslationUnit(Unit("Close the cover.", "Schließen Sie die Abdeckung."), new ImportSettings());
			// Units indexed by an older version of the program carry no tokenization signature.
			using (var connection = new SQLiteConnection("Data Source=" + path))
			{
				connection.Open();
				// Clears the column in every row of the units table; the memory is then reopened
				// from the file rather than reusing the instance that wrote the units.
				new SQLiteCommand("UPDATE translation_units_1 SET tokenization_sig_hash = NULL", connection).ExecuteNonQuery();
			}

			var memory = new FileBasedTranslationMemory(path);
			Assert.True(memory.ReindexRequired);
			using (var log = new LogWriter(Path.Combine(folder, "automation.log")))
			{
				var backup = new BackupTranslationMemoryJobRequest(memory, log, new FileService());
				var reindex = new ReIndexTranslationMemoryJobRequest(memory, log);
				var data = new TmAutomationSharedWizardData
				{
					JobRequests = new List<IJobRequest> { backup, new UpgradeTranslationMemoryJobRequest(memory, log), reindex },
					LogWriter = log
				};
				// The factory turns the shared wizard data into the compound job's name and its
				// request list, which the job service then schedules.
				var (name, requests) = container.GetInstance<IJobRequestFactory<TmAutomationSharedWizardData>>().CreateJob(data);
				var job = jobService.ScheduleCompoundJob(name, requests);
				// Polls at most 1200 times with 50 ms pauses, about a minute, and processes
				// pending Windows Forms messages between checks; the assertion after the loop
				// fails on timeout.
				for (int i = 0; i < 1200 && !job.IsFinished; i++)
				{
					System.Windows.Forms.Application.DoEvents();
					Thread.Sleep(50);
				}

				Assert.True(job.IsFinished);
				Assert.Null(job.Exception);
				Assert.Equal(JobStatus.Completed, reindex.JobStatus);
				// Flushes before the log file is read, so the text written by the jobs is on disk.
				log.Flush();
				Assert.True(File.Exists(backup.OutputTranslationMemoryFullPath));
				Assert.Contains(path, File.ReadAllText(log.LogFilePath));
			}

			// A new instance reads the state the re-index left in the file.
			Assert.False(new FileBasedTranslationMemory(path).ReindexRequired);
		}
	}
}
