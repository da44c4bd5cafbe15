/*
 * Builds a translation memory in the test database, adds two English–German units through a
 * provider the factory opens by address, and then runs a file-based project over that memory. The
 * project references the memory only by its test.db URI, so it has to resolve the memory through
 * the plug-in factory again. After preparation, the tasks run one at a time in the order the
 * assertions rely on: analysis, pre-translation, word count, verification and target generation.
 * The analysis report counts the stored sentences as exact matches, pre-translation writes them
 * into the German files, and generation turns those files back into JSON and PO.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemoryImpl;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Garletor.Verification.QAChecker.Settings;
using Xunit;
using ITranslationProvider = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider;
using TranslationProviderCascadeEntry = Garletor.ProjectAutomation.Core.TranslationProviderCascadeEntry;
using TM = Garletor.LanguagePlatform.TranslationMemory.TranslationMemory;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// Opens the memories of the PostgreSQL container GARLETOR_TEST_PG names by their address, "test.db:///NAME". The
    /// test assembly declares it as a plug-in (its build writes the manifest into the Plugins folder), so the project's
    /// translation provider cache finds it among the plug-ins' factories, as the program finds a plug-in's.
    /// </summary>
    [TranslationProviderFactory(Id = "DatabaseTranslationMemoryFactory", Name = "DatabaseTranslationMemoryFactory", Description = "DatabaseTranslationMemoryFactory")]
    public class DatabaseTranslationMemoryFactory : ITranslationProviderFactory
    {
        public bool SupportsTranslationProviderUri(Uri translationProviderUri) => translationProviderUri.Scheme == "test.db";

        public ITranslationProvider CreateTranslationProvider(Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore)
            => new DatabaseTranslationMemory(new TM(new TranslationMemoryService(),
                new DatabaseContainer("npgsql", Environment.GetEnvironmentVariable("GARLETOR_TEST_PG")) { UserNameOverride = "tester" },
                translationProviderUri.AbsolutePath.TrimStart('/')));

        /// <summary>
        /// Derives the name the same way as CreateTranslationProvider but builds no memory, so no
        /// database connection is made for it.
        /// </summary>
        public TranslationProviderInfo GetTranslationProviderInfo(Uri translationProviderUri, string translationProviderState)
            => new TranslationProviderInfo { Name = translationProviderUri.AbsolutePath.TrimStart('/'), TranslationMethod = Garletor.LanguagePlatform.TranslationMethod.TranslationMemory };

        sealed class DatabaseTranslationMemory : AbstractLocalTranslationMemory
        {
            public DatabaseTranslationMemory(TM memory) : base(memory) { }
            /// <summary>
            /// The address is rebuilt from the memory's name, so a reference stored in the project
            /// leads back through this factory to the same memory.
            /// </summary>
            public override Uri Uri => new Uri("test.db:///" + Name);
        }
    }

    /// <summary>
    /// The automatic tasks run one after another from the automation API on a project with a JSON and a PO file and a
    /// memory in the PostgreSQL database holding two of their sentences.
    /// </summary>
    public class DatabaseMemoryProjectTests : IClassFixture<LookupTests.Database>
    {
        /// <summary>
        /// Prefix of the automatic task ids; a task name is appended, as in Tasks + "Scan".
        /// </summary>
        const string Tasks = "Garletor.ProjectApi.AutomaticTasks.";
        static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
        static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");
        /// <summary>
        /// The class fixture shared by the tests of this class; it supplies the service and
        /// container the memory is created with.
        /// </summary>
        readonly LookupTests.Database _db;

        public DatabaseMemoryProjectTests(LookupTests.Database db)
        {
            _db = db;
        }

        [Fact]
        public void AProjectOverADatabaseMemoryIsAnalysedPreTranslatedCountedVerifiedAndItsTargetFilesGenerated()
        {
            // The "N" format gives 32 hex digits without hyphens, so each run gets a memory of its
            // own and never counts units left by another run in the same database.
            string name = "project-" + Guid.NewGuid().ToString("N");
            new TM(_db.Service, _db.Container, name).Create(new TranslationMemorySetup { Name = name, LanguageDirection = new LanguagePair(En, De) });
            // The cast gives access to GetLanguageDirection and Uri. The memory is reopened by
            // name through the factory, the same path the project takes later.
            var memory = (AbstractLocalTranslationMemory)new DatabaseTranslationMemoryFactory().CreateTranslationProvider(new Uri("test.db:///" + name), null, null);
            // These sources are the first string of a.json and the untranslated message of b.po,
            // so they become the analysis's two exact matches.
            foreach (var (source, target) in new[] { ("Open the cover.", "Öffnen Sie die Abdeckung."), ("Close the lid.", "Schließen Sie den Deckel.") })
            {
                var sourceSegment = new Segment(En);
                sourceSegment.Add(source);
                var targetSegment = new Segment(De);
                targetSegment.Add(target);
                memory.GetLanguageDirection(new LanguagePair(En, De)).AddTranslationUnit(new TranslationUnit(sourceSegment, targetSegment), new ImportSettings());
            }
            using (var api = new ProjectApi())
            {
                var project = new FileBasedProject(new ProjectInfo
                {
                    Name = "Database",
                    LocalProjectFolder = Path.Combine(api.Folder, "Database"),
                    SourceLanguage = ProjectApi.English,
                    TargetLanguages = new[] { ProjectApi.German }
                });
                var configuration = project.GetTranslationProviderConfiguration();
                // The memory is added by its URI, not as an object, so the project's provider
                // cache must find DatabaseTranslationMemoryFactory to open it.
                configuration.Entries.Add(new TranslationProviderCascadeEntry(new TranslationProviderReference(memory.Uri), false, true, true, 0));
                project.UpdateTranslationProviderConfiguration(configuration);
                var settings = project.GetSettings();
                var inconsistencies = new InconsistenciesSettings();
                // Loading from the bundle first keeps the other verification settings when the
                // group is saved back.
                inconsistencies.PopulateFromSettingsBundle(settings);
                inconsistencies.CheckRepeatedWords = true;
                // Repeated words are reported at warning level, which the check after the
                // verification run expects.
                inconsistencies.CheckRepeatedWordSeverity = (int)Garletor.Verification.QAChecker.Model.QACheckerSeverity.Warning;
                inconsistencies.SaveToSettingsBundle(settings);
                project.UpdateSettings(settings);
                // a.json holds one stored sentence and one unknown sentence. b.po holds "Close the
                // lid." untranslated and "Save your work." already translated with a doubled word
                // for the verification to find.
                project.AddFiles(new[]
                {
                    api.WriteFile("a.json", "{\"a\": \"Open the cover.\", \"b\": \"Press the red button.\"}"),
                    api.WriteFile("b.po", "msgid \"\"\nmsgstr \"\"\n\"Content-Type: text/plain; charset=utf-8\\n\"\n\n"
                        + "msgid \"Close the lid.\"\nmsgstr \"\"\n\nmsgid \"Save your work.\"\nmsgstr \"Speichern Sie Ihre Ihre Arbeit.\"\n")
                });
                // The preparation tasks run over the source files together; the Split task creates
                // the German target files that the later tasks work on.
                Assert.Equal(Garletor.ProjectAutomation.Core.TaskStatus.Completed, project.RunAutomaticTasks(project.GetSourceLanguageFiles().Select(f => f.Id),
                    new[] { Tasks + "Scan", Tasks + "Conversion", Tasks + "Split" }, "Prepare", null, null).Status);
                // A fresh instance read from the project file supplies the ids of the German files
                // that preparation created.
                var german = new FileBasedProject(project.FilePath).GetTargetLanguageFiles(ProjectApi.German).Select(f => f.Id).ToArray();
                // Runs one task on all German files and fails the test unless that task completed.
                Func<string, AutomaticTask> run = task =>
                {
                    var result = project.RunAutomaticTask(german, Tasks + task, null, null);
                    Assert.Equal(Garletor.ProjectAutomation.Core.TaskStatus.Completed, result.Status);
                    return result;
                };
                // Loads every XML report in the Reports folder and picks the one whose root name
                // attribute equals taskName; Single throws if there is none or more than one. It
                // then returns the first element of the given name under batchTotal.
                Func<string, string, XElement> count = (taskName, element) => Directory.GetFiles(Path.Combine(api.Folder, "Database", "Reports"), "*.xml")
                    .Select(XDocument.Load).Single(report => (string)report.Root.Attribute("name") == taskName).Root.Element("batchTotal").Descendants(element).First();

                run("Analysis");
                // Two exact matches, one for each unit stored in the memory.
                Assert.Equal("2", (string)count("analyse", "exact").Attribute("segments"));
                run("Translate");
                run("WordCount");
                // Four segments: the two strings of a.json and the two messages of b.po.
                Assert.Equal("4", (string)count("wordcount", "total").Attribute("segments"));
                // Only the existing translation "Speichern Sie Ihre Ihre Arbeit." repeats a word,
                // so exactly one such message, a warning, is expected.
                var repeated = run("Verification").Messages.Where(m => m.Message.Contains("Repeated word in target: Ihre")).ToList();
                Assert.Equal(Garletor.ProjectAutomation.Core.MessageLevel.Warning, Assert.Single(repeated).Level);
                run("GenerateTargetTranslation");

                // Keyed by file name; two target files with the same name would make ToDictionary
                // throw.
                var files = new FileBasedProject(project.FilePath).GetTargetLanguageFiles(ProjectApi.German).ToDictionary(f => Path.GetFileName(f.LocalFilePath));
                Assert.Contains("\"a\": \"Öffnen Sie die Abdeckung.\"", File.ReadAllText(files["a.json"].LocalFilePath));
                // Line endings are normalised so the multi-line PO match holds on any platform.
                Assert.Contains("msgid \"Close the lid.\"\nmsgstr \"Schließen Sie den Deckel.\"", File.ReadAllText(files["b.po"].LocalFilePath).Replace("\r\n", "\n"));
            }
        }
    }
}
