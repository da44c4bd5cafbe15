/*
 * Tests the file-based project API by creating projects, changing their files, settings or
 * termbases, and saving them. Each test then opens a second FileBasedProject from FilePath, so the
 * assertions read what was written to the project file rather than the in-memory object. The last
 * test checks that invalid calls fail with ProjectAutomationException.
 */
using System;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// The automation API a plug-in or script drives: a project described by a ProjectInfo, kept in its project file.
    /// </summary>
    public class FileBasedProjectTests
    {
        /// <summary>
        /// Every project gets English as source and German and French as targets, so per-language
        /// settings and target lists can be compared.
        /// </summary>
        static FileBasedProject NewProject(ProjectApi api, string name) => new FileBasedProject(new ProjectInfo
        {
            Name = name,
            LocalProjectFolder = Path.Combine(api.Folder, name),
            SourceLanguage = ProjectApi.English,
            TargetLanguages = new[] { ProjectApi.German, new Language("fr-FR") },
            Description = "Automated"
        });

        [Fact]
        public void AProjectIsCreatedGivenFilesAndSettingsAndOpenedFromItsFile()
        {
            using (var api = new ProjectApi())
            {
                var project = NewProject(api, "Automated");
                var added = project.AddFiles(new[] { api.WriteFile("readme.txt", "Read me") });
                var settings = project.GetSettings(ProjectApi.German);
                // Only the German settings bundle is changed, and the check against the
                // project-level value further down relies on that.
                settings.GetSettingsGroup<TranslationMemorySettings>().TranslationMinimumMatchValue.Value = 90;
                project.UpdateSettings(ProjectApi.German, settings);
                project.Save();

                var opened = new FileBasedProject(project.FilePath);

                var info = opened.GetProjectInfo();
                Assert.Equal("Automated", info.Name);
                Assert.Equal("Automated", info.Description);
                // The codes are sorted because the test does not depend on the order in which the
                // languages are stored.
                Assert.Equal(new[] { "de-DE", "fr-FR" }, info.TargetLanguages.Select(l => l.IsoAbbreviation).OrderBy(c => c).ToArray());
                var file = opened.GetSourceLanguageFiles().Single();
                // The file keeps the id returned by AddFiles across saving and reopening.
                Assert.Equal(added[0].Id, file.Id);
                Assert.Equal("readme.txt", file.Name);
                Assert.Equal(Garletor.ProjectAutomation.Core.FileRole.Translatable, file.Role);
                Assert.Equal(90, opened.GetSettings(ProjectApi.German).GetSettingsGroup<TranslationMemorySettings>().TranslationMinimumMatchValue.Value);
                // The project-level value stays different, which shows the German setting did not
                // spread to the project defaults.
                Assert.NotEqual(90, opened.GetSettings().GetSettingsGroup<TranslationMemorySettings>().TranslationMinimumMatchValue.Value);
            }
        }

        [Fact]
        public void TheTermbasesOfAProjectAreSetAndReadBack()
        {
            using (var api = new ProjectApi())
            {
                var project = NewProject(api, "Terms");
                var termbases = project.GetTermbaseConfiguration();
                // The termbase is referenced by a path in the test folder; the name read back is
                // taken from this path.
                termbases.Termbases.Add(new LocalTermbase(Path.Combine(api.Folder, "Glossary.sdltb")));
                termbases.LanguageIndexes.Add(new TermbaseLanguageIndex(ProjectApi.English, new TermbaseIndex("English")));
                termbases.LanguageIndexes.Add(new TermbaseLanguageIndex(ProjectApi.German, new TermbaseIndex("German")));
                termbases.RecognitionOptions.MinimumMatchValue = 80;
                project.UpdateTermbaseConfiguration(termbases);
                project.Save();

                var read = new FileBasedProject(project.FilePath).GetTermbaseConfiguration();

                var termbase = Assert.IsType<LocalTermbase>(Assert.Single(read.Termbases));
                // The name is the file name without its extension.
                Assert.Equal("Glossary", termbase.Name);
                Assert.Equal(Path.Combine(api.Folder, "Glossary.sdltb"), termbase.FilePath);
                Assert.Equal("German", read.LanguageIndexes.Single(i => i.ProjectLanguage.IsoAbbreviation == "de-DE").TermbaseIndex.Name);
                Assert.Equal(80, read.RecognitionOptions.MinimumMatchValue);
            }
        }

        [Fact]
        public void ErrorsOfTheProjectComeAsAutomationErrors()
        {
            using (var api = new ProjectApi())
            {
                // A ProjectInfo without source or target languages is rejected when the project is
                // constructed.
                Assert.Throws<ProjectAutomationException>(() => new FileBasedProject(new ProjectInfo { Name = "NoSource", LocalProjectFolder = api.Folder }));
                var project = NewProject(api, "Errors");
                var path = api.WriteFile("readme.txt", "Read me");
                project.AddFiles(new[] { path });

                // Adding a path that is already in the project fails. So does asking for settings
                // of a language the project lacks, or a file with an unknown id.
                Assert.Throws<ProjectAutomationException>(() => project.AddFiles(new[] { path }));
                Assert.Throws<ProjectAutomationException>(() => project.GetSettings(new Language("ja-JP")));
                Assert.Throws<ProjectAutomationException>(() => project.GetFile(Guid.NewGuid()));
            }
        }
    }
}
