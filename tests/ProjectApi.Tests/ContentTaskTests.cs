using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemoryImpl;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Xunit;
using ProjectFile = Garletor.ProjectAutomation.Core.ProjectFile;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// The tasks that read and write the content of a project's files, run from the automation API on a project with a
    /// JSON and a PO file and a file-based translation memory holding two of their three sentences.
    /// </summary>
    public class ContentTaskTests
    {
        const string Tasks = "Garletor.ProjectApi.AutomaticTasks.";
        const string Json = "{\"a\": \"Open the cover.\", \"b\": \"Press the red button.\"}";
        const string Po = "msgid \"\"\nmsgstr \"\"\n\"Content-Type: text/plain; charset=utf-8\\n\"\n\nmsgid \"Close the lid.\"\nmsgstr \"\"\n";
        static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
        static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");

        /// <summary>A file-based memory holding the units given (source, target).</summary>
        internal static IFileBasedTranslationMemory Memory(ProjectApi api, string name, BuiltinRecognizers recognizers, params (string, string)[] units)
        {
            var memory = new TranslationProviderManager().CreateFileBasedTranslationMemory(Path.Combine(api.Folder, name + ".sdltm"), null, En, De,
                FuzzyIndexes.SourceWordBased, recognizers);
            foreach (var (source, target) in units)
            {
                var sourceSegment = new Segment(En);
                sourceSegment.Add(source);
                var targetSegment = new Segment(De);
                targetSegment.Add(target);
                memory.GetLanguageDirection(new LanguagePair(En, De)).AddTranslationUnit(new TranslationUnit(sourceSegment, targetSegment), new ImportSettings());
            }
            return memory;
        }

        static IFileBasedTranslationMemory MainMemory(ProjectApi api) => Memory(api, "main", BuiltinRecognizers.RecognizeAll,
            ("Open the cover.", "Öffnen Sie die Abdeckung."), ("Close the lid.", "Schließen Sie den Deckel."));

        /// <summary>A project over the memories (searched; updated where asked) with the files given as source files.</summary>
        internal static FileBasedProject Project(ProjectApi api, (IFileBasedTranslationMemory Memory, bool Update)[] memories, params (string Name, string Text)[] files)
        {
            var project = new FileBasedProject(new ProjectInfo
            {
                Name = "Content",
                LocalProjectFolder = Path.Combine(api.Folder, "Content"),
                SourceLanguage = ProjectApi.English,
                TargetLanguages = new[] { ProjectApi.German }
            });
            var configuration = project.GetTranslationProviderConfiguration();
            foreach (var (memory, update) in memories)
            {
                configuration.Entries.Add(new Garletor.ProjectAutomation.Core.TranslationProviderCascadeEntry(memory.FilePath, update, true, true));
            }
            project.UpdateTranslationProviderConfiguration(configuration);
            project.AddFiles(files.Select(file => api.WriteFile(file.Name, file.Text)).ToArray());
            return project;
        }

        static FileBasedProject Project(ProjectApi api) => Project(api, new[] { (MainMemory(api), false) }, ("a.json", Json), ("b.po", Po));

        internal static AutomaticTask Run(FileBasedProject project, string task, ProjectFile[] files)
        {
            var run = project.RunAutomaticTask(files.Select(f => f.Id), Tasks + task, null, null);
            Assert.Empty(run.Messages);
            Assert.Equal(Garletor.ProjectAutomation.Core.TaskStatus.Completed, run.Status);
            return run;
        }

        /// <summary>Scan, conversion to bilingual and the split into the target language, as a new project is prepared.</summary>
        internal static ProjectFile[] Prepare(FileBasedProject project)
        {
            var sequence = project.RunAutomaticTasks(project.GetSourceLanguageFiles().Select(f => f.Id),
                new[] { Tasks + "Scan", Tasks + "Conversion", Tasks + "Split" }, "Prepare", null, null);
            Assert.Equal(Garletor.ProjectAutomation.Core.TaskStatus.Completed, sequence.Status);
            return new FileBasedProject(project.FilePath).GetTargetLanguageFiles(ProjectApi.German);
        }

        /// <summary>The counts of the report the task of the name wrote, by element (of its batch total).</summary>
        static Func<string, XElement> Report(ProjectApi api, string taskName)
        {
            var report = Directory.GetFiles(Path.Combine(api.Folder, "Content", "Reports"), "*.xml").Select(XDocument.Load)
                .Single(document => (string)document.Root.Attribute("name") == taskName);
            return element => report.Root.Element("batchTotal").Descendants(element).First();
        }

        static string TargetText(ProjectFile file) => File.ReadAllText(file.LocalFilePath);

        [Fact]
        public void TheScanGivesEachFileTheFileTypeThatReadsItAndMakesAFileNoneReadsAReferenceFile()
        {
            using (var api = new ProjectApi())
            {
                var project = Project(api, new (IFileBasedTranslationMemory, bool)[0], ("a.json", Json), ("b.po", Po), ("c.bin", "\0\u0001"));

                var scan = project.RunAutomaticTask(project.GetSourceLanguageFiles().Select(f => f.Id), Tasks + "Scan", null, null);

                Assert.Equal(Garletor.ProjectAutomation.Core.TaskStatus.Completed, scan.Status);

                var files = new FileBasedProject(project.FilePath).GetSourceLanguageFiles().ToDictionary(f => f.Name);
                Assert.Equal(Garletor.ProjectAutomation.Core.FileRole.Translatable, files["a.json"].Role);
                Assert.Equal("Json v 1.0.0.0", files["a.json"].FileTypeId);
                Assert.Equal("PO files v 1.0.0.0", files["b.po"].FileTypeId);
                Assert.Equal(Garletor.ProjectAutomation.Core.FileRole.Reference, files["c.bin"].Role);
            }
        }

        [Fact]
        public void TheConversionMakesEachSourceFileABilingualDocumentOfItsContent()
        {
            using (var api = new ProjectApi())
            {
                var project = Project(api);
                var source = project.GetSourceLanguageFiles();
                Run(project, "Scan", source);

                Run(project, "Conversion", source);

                var converted = new FileBasedProject(project.FilePath).GetSourceLanguageFiles().Single(f => f.Name.StartsWith("a.json"));
                Assert.EndsWith("a.json.sdlxliff", converted.LocalFilePath);
                Assert.Contains("Press the red button.", File.ReadAllText(converted.LocalFilePath));
            }
        }

        /// <summary>
        /// The scan notes the last file's encoding on the file type, which the conversion suggests to every file of it: a
        /// UTF-8 file without a byte order mark is still read as UTF-8 when a UTF-16 file with its mark comes after it.
        /// </summary>
        [Fact]
        public void EachTextFileIsConvertedInItsOwnEncoding()
        {
            using (var api = new ProjectApi())
            {
                var project = Project(api, new (IFileBasedTranslationMemory, bool)[0], ("a.txt", "Close the café’s lid.\n"));
                var utf16 = Path.Combine(api.Folder, "in", "b.txt");
                File.WriteAllText(utf16, "Open the naïve cover.\n", Encoding.Unicode);
                project.AddFiles(new[] { utf16 });
                var source = project.GetSourceLanguageFiles();
                Run(project, "Scan", source);

                Run(project, "Conversion", source);

                var converted = new FileBasedProject(project.FilePath).GetSourceLanguageFiles();
                Assert.Contains("Close the café’s lid.", File.ReadAllText(converted.Single(f => f.Name.StartsWith("a.txt")).LocalFilePath));
                Assert.Contains("Open the naïve cover.", File.ReadAllText(converted.Single(f => f.Name.StartsWith("b.txt")).LocalFilePath));
            }
        }

        /// <summary>
        /// A Windows-1252 file whose accented letter lies in its last bytes is no UTF-8, neither by itself nor when the
        /// conversion suggests it the UTF-8 the scan found for a BOM-less UTF-8 file after it.
        /// </summary>
        [Fact]
        public void AWindows1252TextFileIsNotReadAsUtf8BeforeAUtf8File()
        {
            using (var api = new ProjectApi())
            {
                var project = Project(api, new (IFileBasedTranslationMemory, bool)[0]);
                var windows1252 = Path.Combine(api.Folder, "a.txt");
                File.WriteAllText(windows1252, "Hola, señor", Encoding.GetEncoding(1252));
                project.AddFiles(new[] { windows1252, api.WriteFile("b.txt", "Close the café’s lid.\n") });
                var source = project.GetSourceLanguageFiles();
                Run(project, "Scan", source);

                Run(project, "Conversion", source);

                var converted = new FileBasedProject(project.FilePath).GetSourceLanguageFiles();
                Assert.Contains("Hola, señor", File.ReadAllText(converted.Single(f => f.Name.StartsWith("a.txt")).LocalFilePath));
                Assert.Contains("Close the café’s lid.", File.ReadAllText(converted.Single(f => f.Name.StartsWith("b.txt")).LocalFilePath));
            }
        }

        [Fact]
        public void TheAnalysisCountsTheTwoSentencesOfTheMemoryAsExactMatchesAndTheThirdAsNew()
        {
            using (var api = new ProjectApi())
            {
                var project = Project(api);

                var analysis = Run(project, "Analysis", Prepare(project));

                Assert.Single(analysis.Reports);
                var counts = Report(api, "analyse");
                Assert.Equal("2", (string)counts("exact").Attribute("segments"));
                Assert.Equal("6", (string)counts("exact").Attribute("words"));
                Assert.Equal("1", (string)counts("new").Attribute("segments"));
                Assert.Equal("3", (string)counts("total").Attribute("segments"));
            }
        }

        [Fact]
        public void TheAnalysisCompletesWithoutAReportWhereItsSettingsAskForNone()
        {
            using (var api = new ProjectApi())
            {
                var project = Project(api);
                var settings = project.GetSettings();
                settings.GetSettingsGroup<AnalysisTaskSettings>().CreateReport.Value = false;
                project.UpdateSettings(settings);

                Assert.Empty(Run(project, "Analysis", Prepare(project)).Reports);
            }
        }

        /// <summary>
        /// Analysis over a file-based memory keeps each row of a CSV file it has seen, with the row's file in a field, and
        /// reads the field back when a row repeats: the repeated row is counted as a repetition.
        /// </summary>
        [Fact]
        public void TheAnalysisOfACsvFileCountsARepeatedRowAsARepetition()
        {
            using (var api = new ProjectApi())
            {
                var project = Project(api, new[] { (MainMemory(api), false) }, ("c.csv", "Press the red button.,1\nPress the red button.,2\n"));

                Run(project, "Analysis", Prepare(project));

                var counts = Report(api, "analyse");
                Assert.Equal("1", (string)counts("repeated").Attribute("segments"));
                Assert.Equal("1", (string)counts("new").Attribute("segments"));
            }
        }

        [Fact]
        public void PreTranslationGivesTheTwoSentencesTheMemorysTranslationAndTheTargetFilesAreGeneratedWithThem()
        {
            using (var api = new ProjectApi())
            {
                var project = Project(api);
                var german = Prepare(project);

                Run(project, "Translate", german);
                Run(project, "GenerateTargetTranslation", german);

                var files = new FileBasedProject(project.FilePath).GetTargetLanguageFiles(ProjectApi.German).ToDictionary(f => Path.GetFileName(f.LocalFilePath));
                Assert.Equal("{\n  \"a\": \"Öffnen Sie die Abdeckung.\",\n  \"b\": \"Press the red button.\"\n}", TargetText(files["a.json"]).Replace("\r\n", "\n"));
                Assert.Contains("msgid \"Close the lid.\"\nmsgstr \"Schließen Sie den Deckel.\"", TargetText(files["b.po"]).Replace("\r\n", "\n"));
            }
        }

        /// <summary>
        /// A plain text file with a sentence a line is a segment a line: the first takes the memory's translation and the
        /// generated file keeps the lines.
        /// </summary>
        [Fact]
        public void ATextFileWithASentenceALineIsPreTranslatedLineByLine()
        {
            using (var api = new ProjectApi())
            {
                var project = Project(api, new[] { (MainMemory(api), false) },
                    ("manual.txt", "Open the cover.\nPress the green button.\nThe text file has its own sentence.\n"));
                var german = Prepare(project);
                Run(project, "Analysis", german);
                Run(project, "Translate", german);
                Run(project, "GenerateTargetTranslation", german);

                var counts = Report(api, "analyse");
                Assert.Equal("3", (string)counts("total").Attribute("segments"));
                Assert.Equal("1", (string)counts("exact").Attribute("segments"));
                Assert.Equal("Öffnen Sie die Abdeckung.\nPress the green button.\nThe text file has its own sentence.\n",
                    TargetText(new FileBasedProject(project.FilePath).GetTargetLanguageFiles(ProjectApi.German).Single()));
            }
        }

        /// <summary>
        /// After target generation the export writes a text file with LF line breaks with its LF line breaks.
        /// </summary>
        [Fact]
        public void TheExportWritesATextFileWithItsLfLineBreaks()
        {
            using (var api = new ProjectApi())
            {
                var project = Project(api, new[] { (MainMemory(api), false) }, ("manual.txt", "Open the cover.\nPress the green button.\n"));
                var german = Prepare(project);
                Run(project, "Translate", german);
                Run(project, "GenerateTargetTranslation", german);
                var settings = project.GetSettings();
                settings.GetSettingsGroup<ExportFilesSettings>().ExportLocation.Value = Path.Combine(api.Folder, "export");
                project.UpdateSettings(settings);

                Run(project, "GenerateTargetTranslation.ExportFiles", german);

                Assert.Equal("Öffnen Sie die Abdeckung.\nPress the green button.\n", File.ReadAllText(Path.Combine(api.Folder, "export", "de-DE", "manual.txt")));
            }
        }

        /// <summary>
        /// After target generation a target file's latest version is the generated workbook: the reopened project's word
        /// count reads it in the project's source language (its sheet's name and its two texts).
        /// </summary>
        [Fact]
        public void TheReopenedProjectCountsTheWordsOfAGeneratedWorkbook()
        {
            using (var api = new ProjectApi())
            {
                var project = Project(api, new (IFileBasedTranslationMemory, bool)[0]);
                var workbook = api.WriteFile("sales.xlsx", "");
                Garletor.FileTypeSupport.Filters.OfficeFilters.Tests.WorkbookFile.Create(workbook, "Sales", 42, "Quarterly report", "Sales grew");
                project.AddFiles(new[] { workbook });
                var german = Prepare(project);
                Run(project, "GenerateTargetTranslation", german);

                Run(new FileBasedProject(project.FilePath), "WordCount", german);

                Assert.Equal("5", (string)Report(api, "wordcount")("total").Attribute("words"));
            }
        }

        /// <summary>
        /// An HTML page that declares its language ("en" in an en-US project) is prepared, pre-translated where the memory
        /// knows a paragraph and generated: the paragraph the memory doesn't know keeps its text, tags included, and the page's
        /// lang names the target language.
        /// </summary>
        [Fact]
        public void AnHtmlPageIsGeneratedWithTheParagraphsLeftUntranslatedAsTheyWere()
        {
            using (var api = new ProjectApi())
            {
                var project = Project(api, new[] { (MainMemory(api), false) },
                    ("a.html", "<!DOCTYPE html>\n<html lang=\"en\">\n<body>\n<p>Open the cover.</p>\n<p>Press the <b>green</b> button.</p>\n</body>\n</html>"));
                var german = Prepare(project);
                Run(project, "Translate", german);

                Run(project, "GenerateTargetTranslation", german);

                var page = TargetText(new FileBasedProject(project.FilePath).GetTargetLanguageFiles(ProjectApi.German).Single());
                Assert.Contains("<p>&Ouml;ffnen Sie die Abdeckung.</p>\n<p>Press the <b>green</b> button.</p>", page.Replace("\r\n", "\n"));
                Assert.Contains("<html lang=\"de-DE\">", page);
            }
        }

        /// <summary>
        /// A file the scan refuses (a bilingual file whose target language is the project's source language) is left out of
        /// the rest of the preparation, which goes on with the other files.
        /// </summary>
        [Fact]
        public void AFileTheScanRefusesIsLeftOutOfTheRestOfThePreparation()
        {
            using (var api = new ProjectApi())
            {
                var bilingual = File.ReadAllText(Prepare(Project(api))[0].LocalFilePath);
                var project = new FileBasedProject(new ProjectInfo { Name = "Other", LocalProjectFolder = Path.Combine(api.Folder, "Other"),
                    SourceLanguage = ProjectApi.English, TargetLanguages = new[] { ProjectApi.German } });
                project.AddFiles(new[] { api.WriteFile("same.sdlxliff", bilingual.Replace("<garletor:doc-info source-language=\"en-US\"",
                    "<garletor:doc-info source-language=\"en-US\" target-language=\"en-US\"")), api.WriteFile("c.po", Po) });

                var sequence = project.RunAutomaticTasks(project.GetSourceLanguageFiles().Select(f => f.Id),
                    new[] { Tasks + "Scan", Tasks + "Conversion", Tasks + "Split" }, "Prepare", null, null);

                Assert.Equal(Garletor.ProjectAutomation.Core.MessageLevel.Error, Assert.Single(sequence.SubTasks[0].Messages).Level);
                Assert.Single(new FileBasedProject(project.FilePath).GetTargetLanguageFiles(ProjectApi.German), file => file.Name.StartsWith("c.po"));
            }
        }

        /// <summary>
        /// Office documents beside an XML file, whose file type registers the code pages encoding provider (the Office
        /// file types read through a zip library that asks for the system's code page): each is prepared, analysed and
        /// generated.
        /// </summary>
        [Fact]
        public void OfficeDocumentsBesideAnXmlFileArePreparedAnalysedAndGenerated()
        {
            using (var api = new ProjectApi())
            {
                var project = Project(api, new (IFileBasedTranslationMemory, bool)[0], ("a.xml", "<?xml version=\"1.0\"?>\n<doc><p>Open the cover.</p></doc>"));
                var documents = new[] { "letter.docx", "budget.xlsx", "slides.pptx" }.Select(name => api.WriteFile(name, "")).ToArray();
                Garletor.FileTypeSupport.Filters.OfficeFilters.Tests.WordDocumentFile.Create(documents[0], "Dear customer", "Your order", " has shipped");
                Garletor.FileTypeSupport.Filters.OfficeFilters.Tests.WorkbookFile.Create(documents[1], "Sheet1", 42, "Quarterly report");
                Garletor.FileTypeSupport.Filters.OfficeFilters.Tests.PresentationFile.Create(documents[2], "Sales", "Sales", " grew");
                project.AddFiles(documents);
                var german = Prepare(project);

                Run(project, "Analysis", german);
                Run(project, "GenerateTargetTranslation", german);

                Assert.Equal("7", (string)Report(api, "analyse")("total").Attribute("segments"));
                Assert.Equal(new[] { ".docx", ".pptx", ".xlsx", ".xml" },
                    new FileBasedProject(project.FilePath).GetTargetLanguageFiles(ProjectApi.German).Select(f => Path.GetExtension(f.LocalFilePath)).OrderBy(e => e));
            }
        }

        [Fact]
        public void TheWordCountCountsTheSegmentsAndWordsOfTheFiles()
        {
            using (var api = new ProjectApi())
            {
                var project = Project(api);

                Run(project, "WordCount", Prepare(project));

                var total = Report(api, "wordcount")("total");
                Assert.Equal("3", (string)total.Attribute("segments"));
                Assert.Equal("10", (string)total.Attribute("words"));
            }
        }

        /// <summary>
        /// With word-based (ICU) tokenization on in the project's source content settings, Chinese text counts as its words;
        /// off, each character counts as a word.
        /// </summary>
        [Fact]
        public void TheWordCountBreaksChineseIntoWordsWhereTheProjectAsksForIcuTokenization()
        {
            foreach (var (icuTokenization, words) in new[] { (false, "9"), (true, "5") })
            {
                using (var api = new ProjectApi())
                {
                    var project = new FileBasedProject(new ProjectInfo
                    {
                        Name = "Content",
                        LocalProjectFolder = Path.Combine(api.Folder, "Content"),
                        SourceLanguage = new Garletor.Core.Globalization.Language("zh-CN"),
                        TargetLanguages = new[] { ProjectApi.German }
                    });
                    var settings = project.GetSettings();
                    settings.GetSettingsGroup<SourceContentSettings>().EnableIcuTokenization = icuTokenization;
                    project.UpdateSettings(settings);
                    project.AddFiles(new[] { api.WriteFile("a.json", "{\"a\": \"我们在北京学习中文\"}") });

                    Run(project, "WordCount", Prepare(project));

                    Assert.Equal(words, (string)Report(api, "wordcount")("total").Attribute("words"));
                }
            }
        }

        [Fact]
        public void TheMemoryUpdateAddsTheTranslatedSegmentsToTheMemoriesThatAreUpdated()
        {
            using (var api = new ProjectApi())
            {
                var empty = Memory(api, "empty", BuiltinRecognizers.RecognizeAll);
                var project = Project(api, new[] { (MainMemory(api), false), (empty, true) }, ("a.json", Json), ("b.po", Po));
                var german = Prepare(project);
                Run(project, "Translate", german);

                Run(project, "UpdateMasterTm", german);

                Assert.Equal(2, new FileBasedTranslationMemory(empty.FilePath).GetLanguageDirection(new LanguagePair(En, De)).GetTranslationUnitCount());
            }
        }

        /// <summary>
        /// The update of the memory the translations came from adds the translated segment it lacks and the one the
        /// reviewer's tracked insertion translated, and its report counts each of the three segments once.
        /// </summary>
        [Fact]
        public void TheMemoryUpdateAddsAReviewersTrackedInsertionAndCountsEverySegmentOnce()
        {
            using (var api = new ProjectApi())
            {
                var main = Memory(api, "main", BuiltinRecognizers.RecognizeAll, ("Open the cover.", "Öffnen Sie die Abdeckung."));
                var project = Project(api, new[] { (main, true) }, ("a.json", "{\"a\": \"Open the cover.\", \"b\": \"Close the lid.\"}"),
                    ("b.po", Po.Replace("Close the lid.\"\nmsgstr \"", "Press the red button.\"\nmsgstr \"Drücken Sie die rote Taste.")));
                var german = Prepare(project);
                Run(project, "Translate", german);
                var json = german.Single(f => f.Name.StartsWith("a.json"));
                var settings = project.GetSettings();
                settings.GetSettingsGroup<ExportForReviewTaskSettings>().Location.Value = Path.Combine(api.Folder, "review");
                project.UpdateSettings(settings);
                Run(project, "ExportForReview", new[] { json });
                var review = Path.Combine(api.Folder, "review", "de-DE", "a.json.docx");
                ImportFromReviewTests.ReplaceTargetWithTrackedChanges(review, 1, "Schließen Sie den Deckel.");
                var germanSettings = project.GetSettings(ProjectApi.German);
                germanSettings.GetSettingsGroup<ImportFromReviewTaskSettings>().ExternalReviewMappingItems.Value = new List<ExternalReviewMappingItem>
                    { new ExternalReviewMappingItem { Guid = json.Id, XliffFilePath = json.LocalFilePath, ReviewFileFullPath = review } };
                project.UpdateSettings(ProjectApi.German, germanSettings);
                project.RunAutomaticTask(new[] { json.Id }, Tasks + "ImportFromReview", null, null);

                Run(project, "UpdateMasterTm", german);

                Assert.Equal(3, new FileBasedTranslationMemory(main.FilePath).GetLanguageDirection(new LanguagePair(En, De)).GetTranslationUnitCount());
                var counts = Report(api, "updateMainTm");
                Assert.Equal("2", (string)counts("added").Attribute("segments"));
                Assert.Equal("1", (string)counts("unchanged").Attribute("segments"));
                Assert.Equal("3", (string)counts("total").Attribute("segments"));
            }
        }

        /// <summary>
        /// After target generation a file's latest version is its generated native file, which the export writes again
        /// (a Word document in its target language); the source files export in their own language.
        /// </summary>
        [Fact]
        public void TheExportCopiesEachGeneratedFileInItsOriginalFormatIntoItsLanguagesFolder()
        {
            using (var api = new ProjectApi())
            {
                var project = Project(api);
                var letter = api.WriteFile("letter.docx", "");
                Garletor.FileTypeSupport.Filters.OfficeFilters.Tests.WordDocumentFile.Create(letter, "Open the cover.", "Your order", " has shipped");
                project.AddFiles(new[] { letter });
                var german = Prepare(project);
                Run(project, "Translate", german);
                Run(project, "GenerateTargetTranslation", german);
                var settings = project.GetSettings();
                string location = Path.Combine(api.Folder, "export");
                settings.GetSettingsGroup<ExportFilesSettings>().ExportLocation.Value = location;
                project.UpdateSettings(settings);

                Run(project, "GenerateTargetTranslation.ExportFiles", german);
                Run(project, "GenerateTargetTranslation.ExportFiles", project.GetSourceLanguageFiles());

                Assert.Contains("Öffnen Sie die Abdeckung.", File.ReadAllText(Path.Combine(location, "de-DE", "a.json")));
                Assert.Equal("Öffnen Sie die Abdeckung.", Garletor.FileTypeSupport.Filters.OfficeFilters.Tests.WordDocumentFile.ParagraphTexts(Path.Combine(location, "de-DE", "letter.docx"))[0]);
                Assert.Contains("Open the cover.", File.ReadAllText(Path.Combine(location, "en-US", "a.json")));
                Assert.Equal("Open the cover.", Garletor.FileTypeSupport.Filters.OfficeFilters.Tests.WordDocumentFile.ParagraphTexts(Path.Combine(location, "en-US", "letter.docx"))[0]);
            }
        }

        /// <summary>
        /// The language objects a task gets come from the project's memory: its abbreviations keep a sentence whole
        /// where one of them ends in a full stop, and its recognizers tell which tokens are placeables.
        /// </summary>
        [Fact]
        public void TheLanguageResourcesAndRecognizersOfTheProjectsMemoryCountInTheTasks()
        {
            const string Text = "{\"a\": \"It takes approx. 3 hours. Then stop.\"}";
            foreach (var (withResources, segments, placeables) in new[] { (false, "3", "1"), (true, "2", "0") })
            {
                using (var api = new ProjectApi())
                {
                    var memory = Memory(api, "main", withResources ? BuiltinRecognizers.RecognizeNone : BuiltinRecognizers.RecognizeAll);
                    if (withResources)
                    {
                        var tm = new TranslationMemoryService();
                        var container = new FileContainer(memory.FilePath, false);
                        var abbreviations = tm.CreateLanguageResource(container, new LanguageResource
                        {
                            Type = LanguageResourceType.Abbreviations, CultureName = "en-US", Data = Encoding.UTF8.GetBytes("approx.\n")
                        });
                        tm.AssignLanguageResourceToTranslationMemory(container, abbreviations, tm.GetTranslationMemoryFromName(container, "main").ResourceId);
                    }
                    var project = Project(api, new[] { (memory, false) }, ("a.json", Text));

                    Run(project, "WordCount", Prepare(project));

                    var total = Report(api, "wordcount")("total");
                    Assert.Equal(segments, (string)total.Attribute("segments"));
                    Assert.Equal(placeables, (string)total.Attribute("placeables"));
                }
            }
        }
    }
}
