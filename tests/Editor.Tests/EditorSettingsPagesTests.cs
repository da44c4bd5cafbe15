/*
 * Checks the editor's settings category in the options that the program's container builds. Each
 * test runs inside the program's Run callback, creates the user settings dialog from the
 * container's ISettingsDialogFactory, and disposes it when the using block ends. The first test
 * looks up the category by id, reads the page ids of the initialized category, activates the TM
 * window's page, ticks a checkbox found by name in the page's control, and saves the page. It then
 * reads the container's IEditorPreferences after the dialog is gone. The second test checks that
 * the category and two of its pages have non-empty names.
 */
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.TranslationStudio.Api.Editor;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's settings category (319) in the program's options as its bootstrapper builds them: the category
    /// offers its pages in the program's options under their names, and a value changed on the TM window's page is the
    /// editor's once the page is saved.
    /// </summary>
    public class EditorSettingsPagesTests : System.IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so every test gets its own
        /// program, and Dispose releases it afterwards.
        /// </summary>
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheEditorCategoryOffersItsPagesAndThePageSavesItsValue()
        {
            _program.Run(null, (container, window) =>
            {
                // The dialog is disposed before the preference is read, so the saved value has to
                // outlive the dialog that changed it.
                using (ISettingsDialog options = container.GetInstance<ISettingsDialogFactory>().CreateUserSettingsDialog())
                {
                    var category = options.SettingsPageCategories["Editor_SettingsPageCategory"];
                    Assert.NotNull(category);
                    // The pages are read from the category as GetInitializedCategory returns it,
                    // not from the entry in SettingsPageCategories.
                    var pageIds = options.GetInitializedCategory(category).SettingsPages.Select(page => page.Id).ToList();
                    Assert.Contains("Editor_General_SettingsPage", pageIds);
                    Assert.Contains("Editor_SpellCheck_SettingsPage", pageIds);
                    Assert.Contains("Editor_Autopropagate_SettingsPage", pageIds);
                    Assert.Contains("Editor_TrackChanges_SettingsPage", pageIds);

                    // The page is reached by its category id and page id. Activating it yields the
                    // object whose SettingsPage is changed and saved below.
                    var tmPage = options.ActivateSettingsPage("Editor_SettingsPageCategory", "Editor_TranslationMemoryWindow_SettingsPage").SettingsPage;
                    // GetControl returns an object. Casting it to a WinForms Control allows a
                    // recursive Find by name through its child controls; Single throws unless
                    // exactly one checkbox has that name.
                    var control = (System.Windows.Forms.Control)tmPage.GetControl();
                    ((CheckBox)control.Controls.Find("_showDocumentSourceSegmentCheckBox", true).Single()).Checked = true;
                    // Save writes the page's values out. Without this call, the preference checked
                    // below would keep its earlier value.
                    tmPage.Save();
                }

                Assert.True(container.GetInstance<IEditorPreferences>().TranslationMemoryWindowSettings.ShowDocumentSourceSegment);
            });
        }

        [Fact]
        public void TheEditorCategoryAndItsFontsAndTrackChangesPagesShowTheirNames()
        {
            _program.Run(null, (container, window) =>
            {
                using (ISettingsDialog options = container.GetInstance<ISettingsDialogFactory>().CreateUserSettingsDialog())
                {
                    var category = options.SettingsPageCategories["Editor_SettingsPageCategory"];
                    Assert.False(string.IsNullOrEmpty(category.Name));
                    // ToDictionary throws if two pages share an id, and indexing an id that is not
                    // there throws KeyNotFoundException, so a missing page fails the test before
                    // its name is checked.
                    var pages = options.GetInitializedCategory(category).SettingsPages.ToDictionary(page => page.Id);
                    Assert.False(string.IsNullOrEmpty(pages["Editor_Fonts_SettingsPage"].Name));
                    Assert.False(string.IsNullOrEmpty(pages["Editor_TrackChanges_SettingsPage"].Name));
                }
            });
        }
    }
}
