/*
 * Drives the project API end to end through the ProjectApi test helper. Each test opens a provider
 * and creates a project under the helper's folder. Most tests then save both the project and the
 * provider before opening a second provider to read the result back. Saving the project and saving
 * the provider are separate calls, and the reopen checks depend on both having run. The using
 * block disposes the helper at the end of every test.
 */
using System;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    public class ProjectTests
    {
        [Fact]
        public void AProjectKeepsItsFilesAndSettingsWhenTheProgramOpensItAgain()
        {
            using (var api = new ProjectApi())
            {
                var provider = api.Open();
                // The null template is cast to IProjectTemplate so that the call resolves to that
                // overload. German is the only target language.
                var project = provider.CreateNewProject(api.ProjectFile("Manual"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                var source = project.AddTranslatableFile(api.WriteFile("intro.txt", "Hello"), "docs");
                project.Settings.GetSettingsGroup<TranslationMemorySettings>().TranslationMinimumMatchValue.Value = 85;
                project.Save();
                provider.Save();

                // A fresh provider from api.Open() finds the project only by its Guid, so every
                // value checked below comes from what the two saves wrote and not from objects
                // still in memory.
                var reopened = api.Open().GetProject(project.Guid);

                Assert.Equal("Manual", reopened.Name);
                Assert.Equal(new[] { "de-DE" }, reopened.LanguageDirections.Select(d => d.TargetLanguage.IsoAbbreviation).ToArray());
                var file = reopened.GetTranslatableFiles().Single();
                // Building both sides with Path.Combine keeps the check independent of the
                // platform's directory separator. The folder given when the file was added comes
                // back as FolderInProject.
                Assert.Equal(Path.Combine("docs", "intro.txt"), Path.Combine(file.FolderInProject, file.Filename));
                Assert.Equal("Hello", File.ReadAllText(file.LocalFilePath));
                // The added file's local path is not that path under the helper's folder, yet its
                // content still reads back as Hello above.
                Assert.NotEqual(source.LocalFilePath, Path.Combine(api.Folder, "in", "intro.txt"));
                Assert.Equal(85, reopened.Settings.GetSettingsGroup<TranslationMemorySettings>().TranslationMinimumMatchValue.Value);
            }
        }

        [Fact]
        public void AProjectSavedInOneRunIsOpenedFromItsFileInTheNext()
        {
            using (var api = new ProjectApi())
            {
                var provider = api.Open();
                var project = provider.CreateNewProject(api.ProjectFile("Listed"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                project.Save();
                provider.Save();

                // ImportProject loads the project through a new provider from its file path,
                // rather than looking it up by Guid.
                var opened = api.Open().ImportProject(project.ProjectFilePath);

                Assert.Equal("de-DE", opened.GetLanguageDirection(ProjectApi.German).TargetLanguage.IsoAbbreviation);
            }
        }

        [Fact]
        public void ATemplateMadeFromAProjectGivesANewProjectItsSettings()
        {
            using (var api = new ProjectApi())
            {
                var provider = api.Open();
                var project = provider.CreateNewProject(api.ProjectFile("First"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                project.Settings.GetSettingsGroup<TranslationMemorySettings>().TranslationMaximumResults.Value = 3;
                project.Save();
                // The template is filled from the project and saved before the provider is saved,
                // so the reopened provider can find it by the name Manuals.
                var template = provider.CreateNewProjectTemplate("Manuals", "For manuals", Path.Combine(api.Folder, "Manuals.sdltpl"));
                template.UpdateFromProject(project);
                template.Save();
                provider.Save();

                var reopened = api.Open();
                var second = reopened.CreateNewProject(api.ProjectFile("Second"), ProjectApi.English, ProjectApi.German,
                    reopened.GetProjectTemplate("Manuals"));

                Assert.Equal(3, second.Settings.GetSettingsGroup<TranslationMemorySettings>().TranslationMaximumResults.Value);
                // Taking settings from the template does not carry over the first project's
                // identity.
                Assert.NotEqual(project.Guid, second.Guid);
            }
        }

        [Fact]
        public void AFileIsAddedToAProjectOnlyOnce()
        {
            using (var api = new ProjectApi())
            {
                var project = api.Open().CreateNewProject(api.ProjectFile("Once"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                var path = api.WriteFile("intro.txt", "Hello");
                project.AddTranslatableFile(path, "");

                // Adding the same path a second time is rejected, and a path with no file behind
                // it fails with FileNotFoundException. Since neither failure adds an entry,
                // exactly one file remains.
                Assert.Throws<ProjectApiException>(() => project.AddTranslatableFile(path, ""));
                Assert.Throws<FileNotFoundException>(() => project.AddTranslatableFile(Path.Combine(api.Folder, "missing.txt"), ""));
                Assert.Single(project.GetTranslatableFiles());
            }
        }

        [Fact]
        public void AProjectNeedsTargetLanguagesOtherThanItsSourceAndAnEmptyFolder()
        {
            using (var api = new ProjectApi())
            {
                var provider = api.Open();
                // A target language equal to the source language is rejected with
                // ProjectApiException.
                Assert.Throws<ProjectApiException>(() =>
                    provider.CreateNewProject(api.ProjectFile("Same"), ProjectApi.English, ProjectApi.English, (IProjectTemplate)null));
                var taken = api.ProjectFile("Taken");
                // A file written into the folder that the project file would go into makes that
                // folder non-empty.
                Directory.CreateDirectory(Path.GetDirectoryName(taken));
                File.WriteAllText(Path.Combine(Path.GetDirectoryName(taken), "notes.txt"), "mine");
                // ThrowsAny accepts any exception type, including derived ones, because only the
                // failure itself matters here.
                Assert.ThrowsAny<Exception>(() =>
                    provider.CreateNewProject(taken, ProjectApi.English, ProjectApi.German, (IProjectTemplate)null));
                // Neither failed call leaves a project registered with the provider.
                Assert.Empty(provider.MyProjects);
            }
        }
    }
}
