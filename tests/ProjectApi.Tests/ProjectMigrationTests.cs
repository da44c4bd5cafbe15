using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.Word;
using Garletor.ProjectApi.Implementation.Migration;
using Garletor.ProjectApi.ProjectConversion;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    public class ProjectMigrationTests
    {
        /// <summary>
        /// A 2009 project file (version 3.0) opened as the program opens projects, with the project conversion it
        /// hands in at start: its language direction's cascade becomes the project's, and its settings take the
        /// 2011 form; saved, the file is of the current version.
        /// </summary>
        [Fact]
        public void AnOlderProjectFileIsUpgradedAsItIsOpened()
        {
            using (var api = new ProjectApi())
            {
                // Conversion is static, so it is set before ImportProject and stays set for later
                // tests in the same process.
                ProjectConverter.Conversion = new ProjectFileConversion();
                string path = api.ProjectFile("Old");
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // The written project has one language direction with one cascade entry (Penalty
                // 2) and a Word group where DisplayComplexScriptAndAsianFont is False.
                File.WriteAllText(path,
                    "<Project xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' Guid='6a1f8c1e-2f0a-4c39-9a55-0d7d5c1b2a11' Version='3.0.0.0'>" +
                    "<LanguageDirections><LanguageDirection Guid='1b0c3d4e-5f60-4a71-8b92-a3b4c5d6e7f8' SourceLanguageCode='en-US' TargetLanguageCode='de-DE'>" +
                    "<TranslationProviderCascade><TranslationProviderCascadeEntries>" +
                    "<TranslationProviderCascadeEntry Enabled='true' Updatable='true' CascadeMode='3' Penalty='2'>" +
                    "<TranslationProvider xsi:type='FileBasedTranslationMemory' Path='C:\\TM\\old.sdltm' /></TranslationProviderCascadeEntry>" +
                    "</TranslationProviderCascadeEntries></TranslationProviderCascade></LanguageDirection></LanguageDirections>" +
                    "<SettingsBundles><SettingsBundle Guid='7c2d9e0f-1a2b-4c3d-8e4f-5a6b7c8d9e0f'><SettingsBundle>" +
                    "<SettingsGroup Id='Word 2007 v 2.0.0.0'><Setting Id='DisplayComplexScriptAndAsianFont'>False</Setting></SettingsGroup>" +
                    "</SettingsBundle></SettingsBundle></SettingsBundles>" +
                    "<GeneralProjectInfo Name='Old' Status='Pending' CreatedBy='translator' /><SourceLanguageCode>en-US</SourceLanguageCode></Project>");

                IProject project = api.Open().ImportProject(path);

                // The cascade is expected on the project itself now, with the single entry from
                // the language direction.
                ProjectCascadeEntryItem entry = project.CascadeItem.CascadeEntryItems.Single();
                Assert.EndsWith("old.sdltm", entry.MainTranslationProviderItem.Uri.OriginalString);
                // Update, normal search and concordance search are all expected to be on for the
                // written entry.
                Assert.True(entry.PerformUpdate && entry.PerformNormalSearch && entry.PerformConcordanceSearch);
                Assert.Equal(2, entry.Penalty);
                // The German direction is expected not to override the project's cascade after the
                // move.
                Assert.False(project.GetLanguageDirection(ProjectApi.German).CascadeItem.OverrideParent);
                var word = new CommonSettings();
                word.PopulateFromSettingsBundle(project.Settings, "Word 2007 v 2.0.0.0");
                // False for displaying the fonts becomes true for skipping them.
                Assert.True(word.SkipComplexScriptAndAsianTextFont);
                project.Save();
                // Save is expected to rewrite the file at the same path with version 4.0.0.0.
                Assert.Equal("4.0.0.0", (string)XDocument.Load(path).Root.Attribute("Version"));
            }
        }
    }
}
