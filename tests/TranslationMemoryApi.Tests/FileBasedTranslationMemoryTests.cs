/*
 * Exercises file-based translation memories end to end, each test on its own temporary file. The
 * tests create a memory through the manager, then search, import and export it. They open a
 * password-protected file with the right and wrong passwords. They reindex units whose stored
 * tokenization signature was cleared through SQLite. They build a translation model from six units
 * and align units with it. Unit builds an en-US to de-DE pair of one-text segments for all of
 * them. SynchronousProgress reports on the calling thread, so the stages gathered during Save are
 * complete when the asserts read them.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Garletor.Core.FineGrainedAlignment;
using Garletor.Core.FineGrainedAlignment.Core;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemoryImpl;
using Xunit;
using TM = Garletor.LanguagePlatform.TranslationMemory.TranslationMemory;
using TranslationMemoryProgress = Garletor.LanguagePlatform.TranslationMemoryApi.TranslationMemoryProgress;

namespace Garletor.Language.Tests
{
	/// <summary>
	/// File-based translation memories: the translation memory API over the file (SQLite) storage.
	/// </summary>
	public class FileBasedTranslationMemoryTests
	{
		private static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
		private static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");

		private static string TempPath(string extension)
		{
			// The GUID name keeps each test's memory or TMX file apart from every other.
			return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
		}

		private static TranslationUnit Unit(string source, string target)
		{
			Segment s = new Segment(En);
			s.Add(source);
			Segment t = new Segment(De);
			t.Add(target);
			return new TranslationUnit(s, t);
		}

		[Fact]
		public void AFileBasedMemoryFindsFuzzyMatchesImportsAndExportsTmxAndKeepsItsUnitsInItsFile()
		{
			string path = TempPath(".sdltm");
			ITranslationProviderManager manager = new TranslationProviderManager();
			// The memory gets word-based fuzzy indexes on both source and target and uses all
			// built-in recognizers.
			IFileBasedTranslationMemory memory = manager.CreateFileBasedTranslationMemory(path, "printer manuals", En, De,
				FuzzyIndexes.SourceWordBased | FuzzyIndexes.TargetWordBased, BuiltinRecognizers.RecognizeAll);
			ITranslationMemoryLanguageDirection direction = memory.GetLanguageDirection(new LanguagePair(En, De));
			direction.AddTranslationUnit(Unit("Open the cover of the printer.", "Öffnen Sie die Abdeckung des Druckers."), new ImportSettings());
			direction.AddTranslationUnit(Unit("Switch off the scanner before cleaning it.", "Schalten Sie den Scanner vor der Reinigung aus."), new ImportSettings());

			Segment query = new Segment(En);
			query.Add("Open the cover of the scanner.");
			// The query differs from the printer unit in one word of six. The search returns that
			// unit alone, with a fuzzy score from 70 to 99 rather than an exact 100.
			SearchResult best = direction.SearchSegment(new SearchSettings(), query).Results.Single();
			Assert.Equal("Öffnen Sie die Abdeckung des Druckers.", best.MemoryTranslationUnit.TargetSegment.ToPlain());
			Assert.InRange(best.ScoringResult.Match, 70, 99);

			string tmx = TempPath(".tmx");
			File.WriteAllText(tmx, "<?xml version=\"1.0\"?><tmx version=\"1.4\"><header srclang=\"en-US\" creationtool=\"x\" datatype=\"xml\" segtype=\"sentence\" "
				+ "adminlang=\"en\" o-tmf=\"x\"/><body><tu><tuv xml:lang=\"en-US\"><seg>Close the cover.</seg></tuv><tuv xml:lang=\"de-DE\">"
				+ "<seg>Schließen Sie die Abdeckung.</seg></tuv></tu></body></tmx>");
			// The importer writes into the same direction, and its statistics count the one unit
			// in the file.
			TranslationMemoryImporter importer = new TranslationMemoryImporter(direction);
			importer.Import(tmx);
			Assert.Equal(1, importer.Statistics.TotalImported);
			string exported = TempPath(".tmx");
			new TranslationMemoryExporter(direction, exported).Export();
			Assert.Contains("<seg>Schließen Sie die Abdeckung.</seg>", File.ReadAllText(exported));

			// Opening the path again reads the description and units back from the file, showing
			// they were stored there.
			IFileBasedTranslationMemory reopened = manager.OpenFileBasedTranslationMemory(path);
			Assert.Equal("printer manuals", reopened.Description);
			RegularIterator iter = new RegularIterator(10);
			// The units come back in the order they were added, with the imported one last.
			Assert.Equal(new[] { "Open the cover of the printer.", "Switch off the scanner before cleaning it.", "Close the cover." },
				reopened.GetLanguageDirection(new LanguagePair(En, De)).GetTranslationUnits(ref iter).Select(u => u.SourceSegment.ToPlain()));
		}

		[Fact]
		public void AMemoryCreatedWithAPasswordGivesNoPermissionForAnotherOne()
		{
			string path = TempPath(".sdltm");
			TranslationMemoryService service = new TranslationMemoryService();
			// The memory is created inside a container that carries the password.
			TM memory = new TM(service, new FileContainer(path, true) { Password = "secret" }, "protected");
			memory.Create(new TranslationMemorySetup { Name = "protected", LanguageDirection = new LanguagePair(En, De) });
			PersistentObjectToken id = memory.Setup.ResourceId;

			// A wrong password yields Permission.None rather than an exception; the right one
			// gives Administrator.
			Assert.Equal(Permission.None, service.GetPermissions(new FileContainer(path, false) { Password = "guess" }, id));
			Assert.Equal(Permission.Administrator, service.GetPermissions(new FileContainer(path, false) { Password = "secret" }, id));
		}

		[Fact]
		public void UnitsIndexedUnderOtherTokenizationAreIndexedAgainByTheUpgradeAndTheAlignmentSupportIsSaved()
		{
			string path = TempPath(".sdltm");
			var memory = new FileBasedTranslationMemory(path, "", En, De, FuzzyIndexes.SourceWordBased, BuiltinRecognizers.RecognizeAll);
			memory.LanguageDirection.AddTranslationUnit(Unit("Open the cover.", "Öffnen Sie die Abdeckung."), new ImportSettings());
			memory.LanguageDirection.AddTranslationUnit(Unit("Close the cover.", "Schließen Sie die Abdeckung."), new ImportSettings());
			// Units added now carry the current tokenization signature, so no reindex is needed
			// yet.
			Assert.False(memory.ReindexRequired);
			// A unit indexed by an older version of the program carries no tokenization signature.
			using (var connection = new SQLiteConnection("Data Source=" + path))
			{
				connection.Open();
				// Clearing the signature of unit 1, the first one added, makes it look indexed
				// under another tokenization. The using block closes the connection before the
				// file is opened again.
				new SQLiteCommand("UPDATE translation_units_1 SET tokenization_sig_hash = NULL WHERE id = 1", connection).ExecuteNonQuery();
			}

			IFileBasedTranslationMemory legacy = new FileBasedTranslationMemory(path);
			Assert.True(legacy.ReindexRequired);
			// Only the one cleared unit counts for reindexing.
			Assert.Equal(1, legacy.TuCountForReindex);
			TranslationMemoryUpgradeUtil.UpgradeTranslationMemory(legacy);
			legacy.FGASupport = FGASupport.Automatic;
			var stages = new List<int>();
			// Save writes the reindexed units and the new alignment setting, reporting its stages;
			// the last stage reported is 3.
			legacy.Save(new SynchronousProgress(p => stages.Add(p.CurrentStage)), CancellationToken.None);

			// Reopening from the file shows both the reindex and FGASupport were saved.
			var upgraded = new FileBasedTranslationMemory(path);
			Assert.False(upgraded.ReindexRequired);
			Assert.Equal(FGASupport.Automatic, upgraded.FGASupport);
			Assert.Equal(3, stages.Last());
		}

		[Fact]
		public void AMemoryBuildsItsTranslationModelAndAlignsItsUnitsThroughIt()
		{
			var memory = new FileBasedTranslationMemory(TempPath(".sdltm"), "", En, De, FuzzyIndexes.SourceWordBased, BuiltinRecognizers.RecognizeAll);
			memory.FGASupport = FGASupport.Automatic;
			// Saving before units are added stores the automatic alignment setting in the file.
			memory.Save();
			foreach (var (source, target) in new[] { ("The house is red.", "Das Haus ist rot."), ("The car is red.", "Das Auto ist rot."),
				("The house is big.", "Das Haus ist groß."), ("The car is small.", "Das Auto ist klein."), ("The door is open.", "Die Tür ist offen."),
				("The door is red.", "Die Tür ist rot.") })
				memory.LanguageDirection.AddTranslationUnit(Unit(source, target), new ImportSettings());
			// Six units are enough to build a model; none is built yet, so there is no model date
			// and no aligner.
			Assert.True(memory.CanBuildModel);
			Assert.Null(memory.ModelDetails.ModelDate);
			Assert.Null(memory.AlignerDefinition);

			// This handler cancels at the first progress report. It is removed before the second
			// build so that build is not cancelled too.
			EventHandler<TranslationModelProgressEventArgs> cancel = (sender, args) => args.Cancel = true;
			memory.TranslationModelProgress += cancel;
			memory.BuildModel();
			memory.TranslationModelProgress -= cancel;
			// A cancelled build leaves no aligner definition.
			Assert.Null(memory.AlignerDefinition);

			var stages = new List<TranslationModelProgressStage>();
			memory.TranslationModelProgress += (sender, args) => stages.Add(args.ProgressStage);
			memory.BuildModel();
			Assert.Equal(TranslationModelProgressStage.Saving, stages.Last());
			Assert.NotNull(memory.ModelDetails.ModelDate);
			Assert.Equal(6, memory.ModelDetails.SampleCount);
			Assert.False(memory.ShouldBuildModel);
			// All six units were added before the model existed, so they stay unaligned until
			// AlignTranslationUnits runs. That is why the memory requires alignment.
			Assert.Equal(6, memory.UnalignedTranslationUnitCount);
			Assert.True(TranslationMemoryUpgradeUtil.TranslationMemoryRequiresAlignment(memory));

			memory.AlignTranslationUnits(false, false, CancellationToken.None, null);
			Assert.Equal(0, memory.UnalignedTranslationUnitCount);
			TranslationUnit unit = Unit("The car is red.", "Das Auto ist rot.");
			// Aligning a unit passed in fills its AlignmentData, which is read back below.
			Assert.Equal(new[] { AlignResult.Aligned }, memory.AlignTranslationUnits(new[] { unit }));
			// car (token 2) goes with Auto (token 2), red (token 6) with rot (token 6); the, is and ist are in every unit.
			Assert.Equal(new[] { "2=2", "6=6" }, LiftAlignedSpanPairSet.FromBytes(unit.AlignmentData).Pairs
				.Select(p => p.SourceStartIndex + "=" + p.TargetStartIndex).OrderBy(p => p));
		}

		private sealed class SynchronousProgress : IProgress<TranslationMemoryProgress>
		{
			private readonly Action<TranslationMemoryProgress> _report;

			public SynchronousProgress(Action<TranslationMemoryProgress> report)
			{
				_report = report;
			}

			/// <summary>
			/// Report calls the callback directly. Progress&lt;T&gt; would instead post it to a
			/// captured synchronization context or the thread pool, possibly after the asserts.
			/// </summary>
			public void Report(TranslationMemoryProgress value)
			{
				_report(value);
			}
		}
	}
}
