/*
 * Runs a translation memory end to end against the shared PostgreSQL fixture. Each test calls
 * CreateMemory for a fresh en-US to de-DE memory with a unique name, adds units built by Unit, and
 * checks import actions, search scores, fields, deletion and editing. Unit and Source build
 * single-text segments; WithField adds a field value and returns the same unit, so it can be
 * nested inside a call. The asserted scores fix the matching behaviour: an exact match scores 100,
 * a one-word change lands in a fuzzy range, a filter penalty is subtracted, and a changed number
 * keeps a base score of 100. The last test needs no database and only round-trips a cascade entry.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Xunit;
using TM = Garletor.LanguagePlatform.TranslationMemory.TranslationMemory;

namespace Garletor.Language.Tests
{
	public class TranslationMemoryTests : IClassFixture<TranslationMemoryDatabase>
	{
		private static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
		private static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");
		private readonly TranslationMemoryDatabase _db;

		public TranslationMemoryTests(TranslationMemoryDatabase db)
		{
			_db = db;
		}

		/// <summary>
		/// Fields are declared on the setup before Create, so units carrying values for them import
		/// without new-field handling.
		/// </summary>
		private TM CreateMemory(params Field[] fields)
		{
			string name = "tm-" + Guid.NewGuid().ToString("N");
			TM tm = new TM(_db.Service, _db.Container, name);
			TranslationMemorySetup setup = new TranslationMemorySetup { Name = name, LanguageDirection = new LanguagePair(En, De) };
			foreach (Field f in fields)
				setup.FieldDeclarations.Add(f);
			tm.Create(setup);
			return tm;
		}

		/// <summary>
		/// An empty string is still added as text, which the error test uses to produce an empty
		/// source.
		/// </summary>
		private static TranslationUnit Unit(string source, string target)
		{
			Segment s = new Segment(En);
			s.Add(source);
			Segment t = new Segment(De);
			t.Add(target);
			return new TranslationUnit(s, t);
		}

		private static Segment Source(string text)
		{
			Segment s = new Segment(En);
			s.Add(text);
			return s;
		}

		[Fact]
		public void CreatedMemoryTakesUnitsFindsExactAndFuzzyMatchesAndExportsThem()
		{
			TM tm = CreateMemory();
			ImportResult[] added = tm.AddTranslationUnits(new[]
			{
				Unit("The printer is out of paper.", "Der Drucker hat kein Papier mehr."),
				Unit("Close the lid before printing.", "Schließen Sie den Deckel vor dem Drucken.")
			}, new ImportSettings());
			// The full namespace is needed because Action alone would clash with System.Action.
			Assert.All(added, r => Assert.Equal(LanguagePlatform.TranslationMemory.Action.Add, r.Action));
			Assert.Equal(2, tm.GetTuCount());

			SearchResults exact = tm.SearchSegment(new SearchSettings(), Source("The printer is out of paper."));
			Assert.Equal(100, exact.Results[0].ScoringResult.Match);
			Assert.Equal("Der Drucker hat kein Papier mehr.", exact.Results[0].MemoryTranslationUnit.TargetSegment.ToPlain());

			SearchResults fuzzy = tm.SearchSegment(new SearchSettings(), Source("The scanner is out of paper."));
			Assert.Single(fuzzy.Results);
			// One word of six differs, and any score from 70 to 99 is accepted.
			Assert.InRange(fuzzy.Results[0].ScoringResult.Match, 70, 99);

			RegularIterator reindex = new RegularIterator(10);
			// Reindexing must keep the same fuzzy match findable.
			Assert.True(tm.ReindexTranslationUnits(ref reindex));
			Assert.Single(tm.SearchSegment(new SearchSettings(), Source("The scanner is out of paper.")).Results);

			RegularIterator iter = new RegularIterator(10);
			TranslationUnit[] exported = tm.GetTranslationUnits(ref iter);
			// Export is expected to return the units in the order they were added.
			Assert.Equal(new[] { "The printer is out of paper.", "Close the lid before printing." }, exported.Select(u => u.SourceSegment.ToPlain()));
		}

		[Fact]
		public void AddingTheSameSourceFollowsTheUpdateModeOfTheImportSettings()
		{
			TM tm = CreateMemory();
			Assert.Equal(LanguagePlatform.TranslationMemory.Action.Add, tm.AddTranslationUnit(Unit("Save the file.", "Speichern Sie die Datei."), new ImportSettings()).Action);
			// The same source and target under default settings merge into the stored unit instead
			// of adding a second one.
			Assert.Equal(LanguagePlatform.TranslationMemory.Action.Merge, tm.AddTranslationUnit(Unit("Save the file.", "Speichern Sie die Datei."), new ImportSettings()).Action);

			ImportSettings leave = new ImportSettings { ExistingTUsUpdateMode = ImportSettings.TUUpdateMode.LeaveUnchanged };
			// The same source with a new target is discarded under LeaveUnchanged; under Overwrite
			// the stored target is replaced, and the count stays at 1.
			Assert.Equal(LanguagePlatform.TranslationMemory.Action.Discard, tm.AddTranslationUnit(Unit("Save the file.", "Datei speichern."), leave).Action);
			ImportSettings overwrite = new ImportSettings { ExistingTUsUpdateMode = ImportSettings.TUUpdateMode.Overwrite };
			Assert.Equal(LanguagePlatform.TranslationMemory.Action.Overwrite, tm.AddTranslationUnit(Unit("Save the file.", "Datei speichern."), overwrite).Action);
			Assert.Equal(1, tm.GetTuCount());
			Assert.Equal("Datei speichern.", tm.SearchSegment(new SearchSettings(), Source("Save the file.")).Results.Single().MemoryTranslationUnit.TargetSegment.ToPlain());

			// With default settings, a different target for the same source adds a second unit
			// rather than merging or overwriting, bringing the count to 2.
			Assert.Equal(LanguagePlatform.TranslationMemory.Action.Add, tm.AddTranslationUnit(Unit("Save the file.", "Die Datei sichern."), new ImportSettings()).Action);
			Assert.Equal(2, tm.GetTuCount());
		}

		[Fact]
		public void UnitsThatCannotBeStoredAreReportedAsErrors()
		{
			TM tm = CreateMemory();
			// The memory's source language is en-US, so a French source does not fit it.
			Segment french = new Segment(CultureInfo.GetCultureInfo("fr-FR"));
			french.Add("Bonjour");
			Segment open = new Segment(En);
			open.Add("Bold ");
			// A start tag with no end tag is what makes this source invalid.
			open.Add(new Tag(TagType.Start, "1", 1));
			open.Add("text");
			ImportResult[] results = tm.AddTranslationUnits(new[]
			{
				Unit("", "Leer"),
				new TranslationUnit(french, Unit("x", "Hallo").TargetSegment),
				new TranslationUnit(open, Unit("x", "Fetter Text").TargetSegment)
			}, new ImportSettings());
			// Each unit fails for its own reason, the errors come back in input order, and none of
			// the units is stored.
			Assert.Equal(new[] { ErrorCode.EmptySourceSegment, ErrorCode.SourceLanguageIncompatibleWithTM, ErrorCode.InvalidSourceSegment },
				results.Select(r => r.ErrorCode).ToArray());
			Assert.Equal(0, tm.GetTuCount());
		}

		[Fact]
		public void FieldValuesAreStoredAndFilterThePenalizedResults()
		{
			PicklistField client = new PicklistField("Client", FieldValueType.SinglePicklist);
			client.Picklist.Add("ACME");
			TM tm = CreateMemory(client, new Field("Note", FieldValueType.SingleString));
			TranslationUnit unit = Unit("Insert the cable.", "Stecken Sie das Kabel ein.");
			unit.FieldValues.Add(new SinglePicklistFieldValue("Client", new PicklistItem("ACME")));
			unit.FieldValues.Add(new SingleStringFieldValue("Note", "checked"));
			tm.AddTranslationUnit(unit, new ImportSettings());

			SearchSettings settings = new SearchSettings();
			// The filter matches the unit's picklist value, and its last argument of 5 is taken
			// off the exact match, so 100 becomes 95.
			settings.AddFilter(new Filter(new AtomicExpression(new SinglePicklistFieldValue("Client", new PicklistItem("ACME")), AtomicExpression.Operator.Equal), "acme", 5));
			SearchResult found = tm.SearchSegment(settings, Source("Insert the cable.")).Results.Single();
			Assert.Equal("checked", ((SingleStringFieldValue)found.MemoryTranslationUnit.FieldValues["Note"]).Value);
			Assert.Equal(95, found.ScoringResult.Match);

			// The hard filter asks for a Note value that the unit does not have, so the unit is
			// excluded entirely instead of being penalized.
			settings.HardFilter = new AtomicExpression(new SingleStringFieldValue("Note", "draft"), AtomicExpression.Operator.Equal);
			Assert.Empty(tm.SearchSegment(settings, Source("Insert the cable.")).Results);

			// With NewFields set to Error, a field the setup does not declare fails the import.
			ImportResult unknownField = tm.AddTranslationUnit(WithField(Unit("Pull the plug.", "Ziehen Sie den Stecker."), new SingleStringFieldValue("Other", "x")),
				new ImportSettings { NewFields = ImportSettings.NewFieldsOption.Error });
			Assert.Equal(ErrorCode.TMImportFieldNotExists, unknownField.ErrorCode);
		}

		private static TranslationUnit WithField(TranslationUnit tu, FieldValue value)
		{
			tu.FieldValues.Add(value);
			return tu;
		}

		[Fact]
		public void ProposalsCarryTheDocumentsNumbersAndConcordanceFindsFragments()
		{
			TM tm = CreateMemory();
			tm.AddTranslationUnit(Unit("Wait 5 minutes before you restart the device.", "Warten Sie 5 Minuten, bevor Sie das Gerät neu starten."), new ImportSettings());

			SearchResult result = tm.SearchSegment(new SearchSettings(), Source("Wait 10 minutes before you restart the device.")).Results.Single();
			// The numbers differ, yet the base score stays 100, and the proposal below carries the
			// query's 10 into the stored target in place of 5.
			Assert.Equal(100, result.ScoringResult.BaseScore);
			Assert.Equal("Warten Sie 10 Minuten, bevor Sie das Gerät neu starten.", result.TranslationProposal.TargetSegment.ToPlain());

			// Concordance search looks for a fragment of stored text; "restart the device" matches
			// one unit, and the unrelated phrase matches none at MinScore 50.
			SearchSettings concordance = new SearchSettings { Mode = SearchMode.ConcordanceSearch, MinScore = 50 };
			Assert.Single(tm.SearchText(concordance, "restart the device").Results);
			Assert.Empty(tm.SearchText(concordance, "format the disk").Results);
		}

		[Fact]
		public void DeletedUnitsAreGoneAndAMissingMemoryIsReported()
		{
			TM tm = CreateMemory();
			ImportResult[] added = tm.AddTranslationUnits(new[] { Unit("One.", "Eins."), Unit("Two.", "Zwei.") }, new ImportSettings());
			// Deletion uses the id reported in the import result.
			Assert.True(tm.DeleteTranslationUnit(added[0].TuId));
			Assert.Equal(1, tm.GetTuCount());
			// DeleteAllTranslationUnits returns how many units it removed, here the single one
			// left.
			Assert.Equal(1, tm.DeleteAllTranslationUnits());
			Assert.Equal(0, tm.GetTuCount());

			// Only constructs the object; no memory with this name is created.
			TM missing = new TM(_db.Service, _db.Container, "no-such-memory");
			Assert.False(missing.Exists);
			Assert.Equal(ErrorCode.TranslationMemoryDoesNotExist, Assert.Throws<LanguagePlatformException>(() => missing.GetTuCount()).ErrorCode);
		}

		[Fact]
		public void PreviewingAnEditWhoseFilterMatchesNoUnitEndsWithNoUnits()
		{
			TM tm = CreateMemory(new Field("Note", FieldValueType.SingleString));
			tm.AddTranslationUnit(WithField(Unit("Insert the cable.", "Stecken Sie das Kabel ein."), new SingleStringFieldValue("Note", "checked")), new ImportSettings());
			EditScript script = new EditScript();
			script.Add(new EditActionSearchReplace { SearchPattern = "cable", ReplacementPattern = "wire" });

			// The preview runs on a task with a 60-second wait, so a preview that never finishes
			// fails the test instead of hanging it.
			Task<TranslationUnit[]> preview = Task.Run(() => tm.PreviewEditTranslationUnits(script,
				new AtomicExpression(new SingleStringFieldValue("Note", "draft"), AtomicExpression.Operator.Equal)));
			Assert.True(preview.Wait(TimeSpan.FromSeconds(60)));
			Assert.Empty(preview.Result);
		}

		[Fact]
		public void ACascadeEntryKeepsItsSettingsThroughTheDataContractSerializer()
		{
			// Every setting checked below gets a value here, with Update true and Enabled false,
			// and the first constructor argument null.
			TranslationProviderCascadeEntry entry = new TranslationProviderCascadeEntry(null, 7, CascadeSearchInclusionMode.IncludeInConcordanceSearches) { Update = true, Enabled = false };
			DataContractSerializer serializer = new DataContractSerializer(typeof(TranslationProviderCascadeEntry));
			MemoryStream stream = new MemoryStream();
			serializer.WriteObject(stream, entry);
			// The stream is rewound so ReadObject starts at the beginning of what was written.
			stream.Position = 0;

			TranslationProviderCascadeEntry read = (TranslationProviderCascadeEntry)serializer.ReadObject(stream);
			Assert.Equal(7, read.ProviderPenalty);
			Assert.Equal(CascadeSearchInclusionMode.IncludeInConcordanceSearches, read.SearchMode);
			Assert.True(read.Update);
			Assert.False(read.Enabled);
		}
	}
}
