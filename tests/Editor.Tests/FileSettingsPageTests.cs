using System.Linq;
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The settings dialog of the active document's file (325's, as 319's file settings action makes it) opens at the
    /// file's own category, whose general page saves the target encoding the user picks into the open document's file
    /// properties.
    /// </summary>
    public class FileSettingsPageTests : System.IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheFilesGeneralPageSavesTheTargetEncodingPickedIntoTheDocument()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                using (var dialog = container.GetInstance<IProjectSettingsDialogBuilder>().CreateTranslatableFileSettingsDialog(file))
                {
                    Assert.Equal("FileSettings_Category", dialog.ActiveSettingsPageCategory.Id);
                    var category = dialog.GetInitializedCategory(dialog.ActiveSettingsPageCategory);
                    var page = dialog.GetInitializedPage(category.SettingsPages["FileSettings_General"]);
                    page.OnActivate();
                    var encodings = (ComboBox)((System.Windows.Forms.Control)page.GetControl()).Controls.Find("targetEncodingComboBox", true).Single();
                    encodings.SelectedItem = "utf-16";
                    Assert.True(page.ValidateInput());
                    page.Save();
                }
                Assert.Equal("utf-16", document.FileProperties.Single().FileConversionProperties.PreferredTargetEncoding.Name);
                Assert.True(document.IsDirty);
            });
        }

        /// <summary>
        /// The general page of a file that is not open in the editor shows the file's languages and no file properties
        /// (they are the open document's), and validates and saves without one.
        /// </summary>
        [Fact]
        public void TheGeneralPageOfAFileNotOpenInTheEditorActivatesAndSaves()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\"}");
            _program.Run(null, (container, window) =>
            {
                using (var dialog = container.GetInstance<IProjectSettingsDialogBuilder>().CreateTranslatableFileSettingsDialog(file))
                {
                    var category = dialog.GetInitializedCategory(dialog.ActiveSettingsPageCategory);
                    var page = dialog.GetInitializedPage(category.SettingsPages["FileSettings_General"]);
                    page.OnActivate();
                    var files = (ListView)((System.Windows.Forms.Control)page.GetControl()).Controls.Find("filesListView", true).Single();
                    Assert.Empty(files.Items);
                    Assert.True(page.ValidateInput());
                    page.Save();
                }
            });
        }
    }
}
