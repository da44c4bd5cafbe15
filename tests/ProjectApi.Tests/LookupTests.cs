/*
 * Tests the translation memory lookup, and the translate processor built on it, against memories
 * made in a PostgreSQL database. The Database fixture opens that database once and shares it with
 * every test of the class. Lookup creates a memory under a new name, adds one unit and wraps the
 * memory in a one-entry cascade and a TranslationMemoryLookupContentProcessor. Unit builds a
 * paragraph unit of source segments with empty targets. Each test calls Initialize and
 * ProcessParagraphUnit on the lookup, then reads the results by paragraph unit id and segment id.
 */
using System;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemoryImpl;
using Garletor.ProjectApi.AutomaticTasks;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;
using Xunit;
using LinguaSegment = Garletor.LanguagePlatform.Core.Segment;
using TM = Garletor.LanguagePlatform.TranslationMemory.TranslationMemory;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// The translation memory lookup the translate task puts before its own processor: paragraph units
    /// of the document model looked up in a cascade over a memory holding one unit (in the test database, as
    /// file-based memories are not written yet).
    /// </summary>
    public class LookupTests : IClassFixture<LookupTests.Database>
    {
        static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
        static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");
        /// <summary>
        /// The same factory builds the test's paragraph units and is handed to the lookup and the
        /// translate processor as their ItemFactory.
        /// </summary>
        readonly DocumentItemFactory _factory = new DocumentItemFactory();

        readonly Database _db;

        public LookupTests(Database db)
        {
            _db = db;
        }

        /// <summary>The PostgreSQL container GARLETOR_TEST_PG names (tests/Language.Tests/postgres.sh starts one), with its schema.</summary>
        public sealed class Database
        {
            public Database()
            {
                string connectionString = Environment.GetEnvironmentVariable("GARLETOR_TEST_PG");
                // Without the variable the fixture throws, so every test in the class fails
                // instead of running with no database.
                if (string.IsNullOrEmpty(connectionString))
                    throw new InvalidOperationException("GARLETOR_TEST_PG is not set: start a database with tests/Language.Tests/postgres.sh");
                Container = new DatabaseContainer("npgsql", connectionString) { UserNameOverride = "tester" };
                // The schema is created only when the database lacks it, so reruns against the
                // same container reuse it.
                if (!Service.SchemaExists(Container))
                    Service.CreateSchema(Container);
                // Providers are named by their factories, which the platform looks for in the Plugins folder.
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins"));
            }

            public DatabaseContainer Container { get; }

            public TranslationMemoryService Service { get; } = new TranslationMemoryService();
        }

        /// <summary>A local memory in the test database, as the translation memory API's tests make one.</summary>
        sealed class DatabaseTranslationMemory : AbstractLocalTranslationMemory
        {
            public DatabaseTranslationMemory(TM memory) : base(memory) { }
            public override Uri Uri => new Uri("test.db:///" + Name);
        }

        /// <summary>A lookup over a new memory holding "Open the cover." (or the unit given) as the translate task makes it.</summary>
        TranslationMemoryLookupContentProcessor Lookup(TranslationUnitOrigin origin = TranslationUnitOrigin.TM, TranslationMemorySettings settings = null,
            string sourceText = "Open the cover.", string targetText = "Öffnen Sie die Abdeckung.")
        {
            // A new GUID in N format (32 hex digits, no hyphens) keeps each call's memory apart
            // from all others in the shared database.
            string name = "lookup-" + Guid.NewGuid().ToString("N");
            var tm = new TM(_db.Service, _db.Container, name);
            tm.Create(new TranslationMemorySetup { Name = name, LanguageDirection = new LanguagePair(En, De) });
            var memory = new DatabaseTranslationMemory(tm);
            var direction = memory.GetLanguageDirection(new LanguagePair(En, De));
            var source = new LinguaSegment(En);
            source.Add(sourceText);
            var target = new LinguaSegment(De);
            target.Add(targetText);
            // The unit's Origin comes from the argument, so the translate test can store one with
            // an Unknown origin.
            direction.AddTranslationUnit(new TranslationUnit(source, target) { Origin = origin }, new ImportSettings());

            var item = new TranslationProviderItem(memory.Uri, null, true);
            var entryItem = new ProjectCascadeEntryItem(item, null, false, true, true, 0);
            var cascadeItem = new ProjectCascadeItem(new System.Collections.Generic.List<ProjectCascadeEntryItem> { entryItem }, false, false);
            // The cascade has one entry, at index 0, over the memory's language direction; the
            // first test reads its provider back through CascadeEntries[0].
            var cascade = new ProjectCascade(new[] { new ProjectCascadeEntry(direction, 0,
                new ProjectCascadeEntryData(cascadeItem, entryItem, 0, ProjectCascadeEntryType.Main, null, item)) }, false, false, En, De);
            // When no settings are given, a default TranslationMemorySettings supplies the search
            // settings.
            return new TranslationMemoryLookupContentProcessor(null, cascade, (settings ?? new TranslationMemorySettings()).CreateTranslationSearchSettings())
            {
                ItemFactory = _factory
            };
        }

        IParagraphUnit Unit(params string[] sources)
        {
            var unit = _factory.CreateParagraphUnit(LockTypeFlags.Unlocked);
            // Segment ids run from 1 in source order; each target segment reuses its source's
            // properties object and stays empty.
            for (int i = 0; i < sources.Length; i++)
            {
                var properties = _factory.CreateSegmentPairProperties();
                properties.Id = new SegmentId(i + 1);
                var source = _factory.CreateSegment(properties);
                source.Add(_factory.CreateText(_factory.PropertiesFactory.CreateTextProperties(sources[i])));
                unit.Source.Add(source);
                unit.Target.Add(_factory.CreateSegment(properties));
            }
            return unit;
        }

        /// <summary>
        /// Asks by the unit's own ParagraphUnitId and a 1-based segment id, matching the way Unit
        /// numbers its segments.
        /// </summary>
        static SearchResults Results(ITranslationMemoryLookup lookup, IParagraphUnit unit, int segment)
            => lookup.GetSearchResults(unit.Properties.ParagraphUnitId, new SegmentId(segment));

        [Fact]
        public void ASegmentGetsTheMemorysTranslationWithItsOriginAndScore()
        {
            var lookup = Lookup();
            var unit = Unit("Open the cover.", "Close the lid.");
            lookup.Initialize(_factory.CreateDocumentProperties());
            lookup.ProcessParagraphUnit(unit);

            // Index 0 is the best result. An exact source scores 100, and the provider name
            // reported for it is that of the cascade's only entry.
            var best = Results(lookup, unit, 1)[0];
            Assert.Equal(100, best.ScoringResult.Match);
            Assert.Equal(TranslationUnitOrigin.TM, best.MemoryTranslationUnit.Origin);
            Assert.Equal(lookup.Cascade.CascadeEntries[0].TranslationProviderLanguageDirection.TranslationProvider.Name,
                lookup.TranslationMemoryLookup.GetTranslationProviderName(best));
            ISegment translation = lookup.TranslationMemoryLookup.GetBestTranslation(unit.Properties.ParagraphUnitId, new SegmentId(1));
            Assert.Equal("Öffnen Sie die Abdeckung.", translation.ToString());

            // "Close the lid." is not in the memory, so its search finds nothing and there is no
            // best translation.
            Assert.Empty(Results(lookup, unit, 2).Results);
            Assert.Null(lookup.TranslationMemoryLookup.GetBestTranslation(unit.Properties.ParagraphUnitId, new SegmentId(2)));
        }

        [Fact]
        public void AFuzzyMatchIsOnlyKeptWhenTheMinimumScoreIsLoweredToIt()
        {
            var lookup = Lookup();
            // At a minimum of 100, the fuzzy match of "Open the red cover." against "Open the
            // cover." is dropped.
            lookup.MinimumMatchValue = 100;
            var unit = Unit("Open the red cover.");
            lookup.Initialize(_factory.CreateDocumentProperties());
            lookup.ProcessParagraphUnit(unit);
            Assert.Empty(Results(lookup, unit, 1).Results);

            // As the translate task does with a task setting below the lookup's value.
            lookup.MinimumMatchValue = 70;
            // Initialize and ProcessParagraphUnit run again on the same unit, so the search is
            // made under the new minimum.
            lookup.Initialize(_factory.CreateDocumentProperties());
            lookup.ProcessParagraphUnit(unit);
            int score = Results(lookup, unit, 1)[0].ScoringResult.Match;
            // The match is fuzzy, so it lies at or above the new minimum of 70 and below 100.
            Assert.InRange(score, 70, 99);
        }

        /// <summary>
        /// The project's auto-substitution settings reach the lookup: the document's numbers and measurements take the
        /// memory's place in the proposal (which takes the auto-localization penalty), a unit written after its number as
        /// the measurements setting says; a kind switched off keeps the memory's.
        /// </summary>
        [Fact]
        public void AutoSubstitutionPutsTheDocumentsNumbersIntoTheProposalUnlessTheProjectSwitchesThemOff()
        {
            var settings = new TranslationMemorySettings();
            settings.AutoLocalizationPenalty.Value = 2;
            settings.MeasurementsFormattingMode.Value = MeasurementsFormattingMode.DeleteWhitespace;
            // The document's 15 and 7 replace the memory's 12 and 5; DeleteWhitespace writes 15kg
            // with no space; the penalty of 2 lowers the score from 100 to 98.
            Assert.Equal(("Heben Sie 15kg in 7 Kisten.", 98), Proposal(settings));

            settings.NumbersAutoLocalizationEnabled.Value = false;
            settings.MeasurementsAutoLocalizationEnabled.Value = false;
            // With both kinds off, the memory's target stands as stored and no penalty is taken,
            // so the score stays at 100.
            Assert.Equal(("Heben Sie 12 kg in 5 Kisten.", 100), Proposal(settings));
        }

        (string, int) Proposal(TranslationMemorySettings settings)
        {
            // Memory and document differ only in their numbers, 12 and 5 against 15 and 7, so any
            // change in the proposal comes from substitution.
            var lookup = Lookup(TranslationUnitOrigin.TM, settings, "Lift 12 kg into 5 boxes.", "Heben Sie 12 kg in 5 Kisten.");
            var unit = Unit("Lift 15 kg into 7 boxes.");
            lookup.Initialize(_factory.CreateDocumentProperties());
            lookup.ProcessParagraphUnit(unit);
            var best = Results(lookup, unit, 1)[0];
            return (best.TranslationProposal.TargetSegment.ToString(), best.ScoringResult.Match);
        }

        [Fact]
        public void PerfectMatchesAreOnlySearchedWhenTheTaskAsks()
        {
            var lookup = Lookup();
            var unit = Unit("Open the cover.");
            var properties = unit.SegmentPairs.Single().Properties;
            properties.TranslationOrigin = _factory.CreateTranslationOrigin();
            // A segment whose origin type is document-match is passed over by default, so it gets
            // no results.
            properties.TranslationOrigin.OriginType = "document-match";
            lookup.Initialize(_factory.CreateDocumentProperties());
            lookup.ProcessParagraphUnit(unit);
            Assert.Empty(Results(lookup, unit, 1).Results);

            // With the flag set, the same segment is searched again and finds the exact match.
            lookup.PerformSearchOnDocumentMatchSegments = true;
            lookup.Initialize(_factory.CreateDocumentProperties());
            lookup.ProcessParagraphUnit(unit);
            Assert.Equal(100, Results(lookup, unit, 1)[0].ScoringResult.Match);
        }

        [Fact]
        public void TheTranslateTaskAppliesTheBestMatchAndCopiesTheSourceWhereThereIsNoneCountingTheWordsOfEach()
        {
            using (var api = new ProjectApi())
            {
                // The project and its a.txt only supply the German file, whose
                // TranslateTaskSettings and TaskFile the processor works with; the text processed
                // is the unit built below.
                var project = api.Open().CreateNewProject(api.ProjectFile("Translate"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                var source = project.AddTranslatableFile(api.WriteFile("a.txt", "x"), "");
                var german = (ITranslatableFile)project.SplitIntoTargetLanguages(new IProjectFile[] { source }, null).Single();
                // CopySourceToTargetLanguage is the setting that makes the unmatched second
                // segment take its source as its target.
                german.Settings.GetSettingsGroup<TranslateTaskSettings>().NoTranslationMemoryMatchFoundAction.Value = NoTranslationMemoryMatchFoundAction.CopySourceToTargetLanguage;
                // A unit made from a translation typed by hand has no origin of its own; its match is still the memory's.
                var lookup = Lookup(TranslationUnitOrigin.Unknown);
                var unit = Unit("Open the cover.", "Close the lid now.");
                lookup.Initialize(_factory.CreateDocumentProperties());
                lookup.ProcessParagraphUnit(unit);

                // The task makes its processor over the lookup (TranslateTask.CreateTranslateContentProcessor).
                var translate = (Garletor.ProjectApi.AutomaticTasks.Translate.TranslateContentProcessor)Activator.CreateInstance(
                    typeof(Garletor.ProjectApi.AutomaticTasks.Translate.TranslateContentProcessor), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
                    null, new object[] { TaskFile.Of(german), lookup }, null);
                translate.ItemFactory = _factory;
                // The processor reads matches through the same TranslationMemoryLookup whose
                // results the lookup pass filled in above.
                translate.TranslationMemoryLookup = lookup.TranslationMemoryLookup;
                var file = _factory.CreateFileProperties();
                translate.Initialize(_factory.CreateDocumentProperties());
                translate.SetFileProperties(file);
                translate.ProcessParagraphUnit(unit);
                translate.FileComplete();

                var matched = unit.GetSegmentPair(new SegmentId(1));
                Assert.Equal("Öffnen Sie die Abdeckung.", matched.Target.ToString());
                Assert.Equal("tm", matched.Properties.TranslationOrigin.OriginType);
                Assert.Equal(100, matched.Properties.TranslationOrigin.MatchPercent);
                var copied = unit.GetSegmentPair(new SegmentId(2));
                Assert.Equal("Close the lid now.", copied.Target.ToString());
                Assert.Equal("source", copied.Properties.TranslationOrigin.OriginType);
                // FileCounts, read after FileComplete, holds a single entry for the one file.
                var counts = translate.FileCounts.Single();
                // Words are counted by source: 3 for "Open the cover.", inserted from the memory,
                // and 4 for "Close the lid now.", copied; neither segment stayed unchanged.
                Assert.Equal(3, counts.Inserted.Words);
                Assert.Equal(4, counts.CopySource.Words);
                Assert.Equal(0, counts.Unchanged.Segments);
            }
        }
    }
}
