/*
 * Builds a file-based main memory with three English-German units, and a project over it whose
 * files hold three sentences, two of which the memory translates. Project prepares those files by
 * running Scan, Conversion and Split. Run executes the ProjectTm task on the German files and
 * requires a clean completion. ProjectMemorySources then reads back from disk the units the task
 * wrote. The second test checks that a rerun on a project reopened from its file leaves the same
 * units.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Xunit;
using ProjectFile = Garletor.ProjectAutomation.Core.ProjectFile;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// The project translation memory task, run from the automation API on a project with a JSON and a PO file over a
    /// file-based main memory.
    /// </summary>
    public class ProjectTmTests
    {
        /// <summary>
        /// Prefix of the automatic task ids; each task name is appended to it.
        /// </summary>
        const string Tasks = "Garletor.ProjectApi.AutomaticTasks.";
        static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
        static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");

        /// <summary>
        /// A project over a main memory that holds the translations of two of its three sentences and of one it does not
        /// have, prepared for German; its German files.
        /// </summary>
        static (FileBasedProject, ProjectFile[]) Project(ProjectApi api)
        {
            var main = new TranslationProviderManager().CreateFileBasedTranslationMemory(Path.Combine(api.Folder, "main.sdltm"), null, En, De,
                FuzzyIndexes.SourceWordBased, BuiltinRecognizers.RecognizeAll);
            // Two of these sources also occur in the project files below. The key sentence occurs
            // in none of them, so it must stay out of the project memory.
            foreach (var (source, target) in new[] { ("Open the cover.", "Öffnen Sie die Abdeckung."), ("Close the lid.", "Schließen Sie den Deckel."),
                ("Turn the key.", "Drehen Sie den Schlüssel.") })
            {
                var sourceSegment = new Segment(En);
                sourceSegment.Add(source);
                var targetSegment = new Segment(De);
                targetSegment.Add(target);
                main.GetLanguageDirection(new LanguagePair(En, De)).AddTranslationUnit(new TranslationUnit(sourceSegment, targetSegment), new ImportSettings());
            }
            var project = new FileBasedProject(new ProjectInfo
            {
                Name = "Content",
                LocalProjectFolder = Path.Combine(api.Folder, "Content"),
                SourceLanguage = ProjectApi.English,
                TargetLanguages = new[] { ProjectApi.German }
            });
            var configuration = project.GetTranslationProviderConfiguration();
            // Adds the main memory to the project's cascade by its file path. The configuration is
            // read, changed and written back in that order, so the entry is stored with the
            // project.
            configuration.Entries.Add(new Garletor.ProjectAutomation.Core.TranslationProviderCascadeEntry(main.FilePath, false, true, true));
            project.UpdateTranslationProviderConfiguration(configuration);
            // The JSON file holds two sentences, only one of which the memory knows. The PO file
            // holds its header entry and one known sentence with an empty translation.
            project.AddFiles(new[]
            {
                api.WriteFile("a.json", "{\"a\": \"Open the cover.\", \"b\": \"Press the red button.\"}"),
                api.WriteFile("b.po", "msgid \"\"\nmsgstr \"\"\n\"Content-Type: text/plain; charset=utf-8\\n\"\n\nmsgid \"Close the lid.\"\nmsgstr \"\"\n")
            });
            // Scan, Conversion and Split run in this order on the source files. Together they
            // produce the German target files that the task later works on.
            var prepare = project.RunAutomaticTasks(project.GetSourceLanguageFiles().Select(f => f.Id),
                new[] { Tasks + "Scan", Tasks + "Conversion", Tasks + "Split" }, "Prepare", null, null);
            Assert.Equal(Garletor.ProjectAutomation.Core.TaskStatus.Completed, prepare.Status);
            // The target files are read through a new FileBasedProject loaded from the saved
            // project file.
            return (project, new FileBasedProject(project.FilePath).GetTargetLanguageFiles(ProjectApi.German));
        }

        static void Run(FileBasedProject project, ProjectFile[] files)
        {
            var run = project.RunAutomaticTask(files.Select(f => f.Id), Tasks + "ProjectTm", null, null);
            // Any message, even one that does not stop completion, fails the test.
            Assert.Empty(run.Messages);
            Assert.Equal(Garletor.ProjectAutomation.Core.TaskStatus.Completed, run.Status);
        }

        /// <summary>The sources of the units of the project memory the task made for the main memory.</summary>
        static string[] ProjectMemorySources(ProjectApi api)
        {
            // The memory file is searched for anywhere under the project folder, by a name made of
            // the project name and the main memory's name. Single fails if no file or more than
            // one is found.
            var projectMemory = new FileBasedTranslationMemory(Directory.GetFiles(Path.Combine(api.Folder, "Content"), "Content_main.sdltm",
                System.IO.SearchOption.AllDirectories).Single());
            var iterator = new RegularIterator(10);
            // The sources are sorted so that the comparison does not depend on the order of units
            // in the memory.
            return projectMemory.GetLanguageDirection(new LanguagePair(En, De)).GetTranslationUnits(ref iterator)
                .Select(u => u.SourceSegment.ToPlain()).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void TheProjectTmTaskCreatesTheProjectMemoryHoldingTheMainMemorysTranslationsOfTheProjectsSentences()
        {
            using (var api = new ProjectApi())
            {
                var (project, german) = Project(api);

                Run(project, german);

                // The red button sentence has no match in the main memory, and the key sentence is
                // not in the project, so only these two sources are carried across.
                Assert.Equal(new[] { "Close the lid.", "Open the cover." }, ProjectMemorySources(api));
            }
        }

        [Fact]
        public void ASecondRunOfTheReopenedProjectWritesToTheProjectMemoryTheFirstMade()
        {
            using (var api = new ProjectApi())
            {
                var (project, german) = Project(api);
                Run(project, german);

                // The project is reopened from its file, so the second run has to find the memory
                // the first run made. Getting exactly the same two sources, with Single finding
                // one file, shows that the rerun neither duplicated units nor made a second
                // memory.
                Run(new FileBasedProject(project.FilePath), german);

                Assert.Equal(new[] { "Close the lid.", "Open the cover." }, ProjectMemorySources(api));
            }
        }
    }
}
