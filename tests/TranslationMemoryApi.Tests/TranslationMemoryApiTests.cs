/*
 * Runs the importer and exporter against memories created in the database from the shared
 * TranslationMemoryDatabase fixture. Each test creates one memory under a GUID-based name, so
 * tests never see each other's units. DatabaseTranslationMemory wraps a database memory in the
 * local memory base class and gives it a Uri built from its name. WriteTmx writes units that all
 * carry the same picklist field, followed by one en-US to fr-FR unit outside the memory's
 * direction. The last test checks the manager factory and the file-based memory Uri helpers
 * without touching the database.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Xunit;
using TM = Garletor.LanguagePlatform.TranslationMemory.TranslationMemory;

namespace Garletor.Language.Tests
{
	/// <summary>
	/// The translation memory API's importer and exporter over a local memory in the PostgreSQL container
	/// GARLETOR_TEST_PG names (<see cref="FileBasedTranslationMemoryTests"/> has them over a file).
	/// </summary>
	public class TranslationMemoryApiTests : IClassFixture<TranslationMemoryDatabase>
	{
		private static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
		private static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");
		/// <summary>
		/// xUnit creates the fixture once for the class and passes it to every test's constructor.
		/// </summary>
		private readonly TranslationMemoryDatabase _db;

		public TranslationMemoryApiTests(TranslationMemoryDatabase db)
		{
			_db = db;
		}

		private sealed class DatabaseTranslationMemory : AbstractLocalTranslationMemory
		{
			public DatabaseTranslationMemory(TM memory) : base(memory)
			{
			}

			/// <summary>
			/// The Uri the base class asks for is built from the memory's name.
			/// </summary>
			public override Uri Uri => new Uri("test.db:///" + Name);
		}

		private ITranslationMemoryLanguageDirection CreateMemory()
		{
			string name = "api-" + Guid.NewGuid().ToString("N");
			TM memory = new TM(_db.Service, _db.Container, name);
			// Create writes the new memory into the database before it is wrapped.
			memory.Create(new TranslationMemorySetup { Name = name, LanguageDirection = new LanguagePair(En, De) });
			return new DatabaseTranslationMemory(memory).GetLanguageDirection(new LanguagePair(En, De));
		}

		private static string WriteTmx(params (string source, string target)[] units)
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".tmx");
			// The trailing en-US to fr-FR unit does not match the memory's direction.
			File.WriteAllText(path, "<?xml version=\"1.0\"?><tmx version=\"1.4\"><header srclang=\"en-US\" creationtool=\"x\" datatype=\"xml\" segtype=\"sentence\" adminlang=\"en\" o-tmf=\"x\"/><body>"
				+ string.Concat(units.Select(u => "<tu><prop type=\"x-Client:SinglePicklist\">ACME</prop><tuv xml:lang=\"en-US\"><seg>" + u.source
					+ "</seg></tuv><tuv xml:lang=\"de-DE\"><seg>" + u.target + "</seg></tuv></tu>"))
				+ "<tu><tuv xml:lang=\"en-US\"><seg>Other direction.</seg></tuv><tuv xml:lang=\"fr-FR\"><seg>Autre.</seg></tuv></tu></body></tmx>");
			return path;
		}

		[Fact]
		public void ImportedTmxUnitsAreFoundInTheMemoryAndExportedAsTmxAgain()
		{
			ITranslationMemoryLanguageDirection direction = CreateMemory();
			TranslationMemoryImporter importer = new TranslationMemoryImporter(direction) { ChunkSize = 2 };
			// AddToSetup adds the unknown picklist field to the memory's setup, so its value is
			// stored and comes back in the export.
			importer.ImportSettings.NewFields = ImportSettings.NewFieldsOption.AddToSetup;
			int batches = 0;
			importer.BatchImported += (sender, e) => batches++;
			// The third unit's target is a single space.
			importer.Import(WriteTmx(("Open the cover.", "Öffnen Sie die Abdeckung."), ("Close the cover.", "Schließen Sie die Abdeckung."), ("Empty.", " ")));

			// Trace: the fr-FR unit is not counted as read, so 3 are read. The space-only target
			// is the one error, leaving 2 imported. A chunk size of 2 gives batches of 2 and 1.
			Assert.Equal(3, importer.Statistics.TotalRead);
			Assert.Equal(2, importer.Statistics.TotalImported);
			Assert.Equal(1, importer.Statistics.Errors);
			Assert.Equal(2, batches);
			Assert.Equal(2, direction.GetTranslationUnitCount());

			Segment query = new Segment(En);
			query.Add("Close the cover.");
			SearchResult found = direction.SearchSegment(new SearchSettings(), query).Results.Single();
			// An identical source scores an exact 100.
			Assert.Equal(100, found.ScoringResult.Match);
			Assert.Equal("Schließen Sie die Abdeckung.", found.MemoryTranslationUnit.TargetSegment.ToPlain());

			string exported = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".tmx");
			// With a batch size of 1, each unit is exported in its own batch, and both units still
			// appear.
			new TranslationMemoryExporter(direction, exported) { BatchSize = 1 }.Export();
			string tmx = File.ReadAllText(exported);
			Assert.Contains("<seg>Öffnen Sie die Abdeckung.</seg>", tmx);
			Assert.Contains("<seg>Schließen Sie die Abdeckung.</seg>", tmx);
			Assert.Contains("<prop type=\"x-Client:SinglePicklist\">ACME</prop>", tmx);
		}

		[Fact]
		public void ABatchHandlerStopsTheImportAndOnlyTmxFilesAreImported()
		{
			ITranslationMemoryLanguageDirection direction = CreateMemory();
			TranslationMemoryImporter importer = new TranslationMemoryImporter(direction) { ChunkSize = 1 };
			// Cancelling in the handler stops after the first one-unit batch, so only "One." is
			// read and stored.
			importer.BatchImported += (sender, e) => e.Cancel = true;
			importer.Import(WriteTmx(("One.", "Eins."), ("Two.", "Zwei.")));
			Assert.Equal(1, importer.Statistics.TotalRead);
			Assert.Equal(1, direction.GetTranslationUnitCount());

			// A file that is not TMX is rejected with this exception.
			Assert.Throws<OneOrMoreFilesNotSupportedException>(() => importer.Import("document.docx"));
		}

		[Fact]
		public void TheManagerComesFromTheSpringFileAndNamesFileBasedMemoriesByUri()
		{
			// The factory returns the concrete manager type.
			ITranslationProviderManager manager = TranslationProviderManagerFactory.Create();
			Assert.IsType<TranslationProviderManager>(manager);
			string path = Path.Combine(Path.GetTempPath(), "missing " + Guid.NewGuid().ToString("N") + ".sdltm");
			// Opening a file that does not exist returns null rather than throwing.
			Assert.Null(manager.OpenFileBasedTranslationMemory(path));

			// The path goes to a memory Uri and back unchanged, while a plain file Uri is not
			// taken for a file-based memory.
			Uri uri = FileBasedTranslationMemory.GetFileBasedTranslationMemoryUri(path);
			Assert.True(FileBasedTranslationMemory.IsFileBasedTranslationMemory(uri));
			Assert.Equal(path, FileBasedTranslationMemory.GetFileBasedTranslationMemoryFilePath(uri));
			Assert.False(FileBasedTranslationMemory.IsFileBasedTranslationMemory(new Uri(path)));
		}
	}
}
