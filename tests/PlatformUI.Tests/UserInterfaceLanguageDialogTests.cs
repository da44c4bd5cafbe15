/*
 * Opens the user interface language dialog through a real modal loop. UiPlatform.Start is called
 * first so that the UI factory can build the dialog. A timer callback then inspects and operates
 * the combo box while the dialog is showing, and the result is checked after ShowDialog returns.
 */
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.InternalUI;
using Xunit;

namespace Garletor.Tests.PlatformUI
{
    /// <summary>
    /// The dialog the user interface language action opens, from the platform's UI factory: the
    /// languages offered, the current one selected, and the one picked given back on OK.
    /// </summary>
    public class UserInterfaceLanguageDialogTests
    {
        [Fact]
        public void The_language_picked_is_given_back_on_OK()
        {
            // Must run before InternalUIFactory.Instance is read, since Start registers the
            // factory in the container it hands to the plug-in manager.
            UiPlatform.Start();
            using (var dialog = InternalUIFactory.Instance.CreateUserInterfaceLanguageDialog(null))
            {
                dialog.SetAvailableUILanguages(new[] { new Language("en-US"), new Language("de-DE"), new Language("ja-JP") });
                dialog.SelectedUICultureInfo = new CultureInfo("de-DE");
                DialogResult result = DialogResult.None;

                // ShowDialog blocks until the form closes, so the checks and the OK click are
                // queued beforehand on a 300 ms Windows Forms timer that fires inside the modal
                // loop.
                Later.Run(300, () =>
                {
                    var form = (Form)dialog;
                    // The control is found by name, searching nested controls too; Single fails if
                    // that name changes.
                    var languages = (ComboBox)form.Controls.Find("_languagesComboBox", true).Single();
                    Assert.Equal(3, languages.Items.Count);
                    Assert.Equal("de-DE", ((Language)languages.SelectedItem).IsoAbbreviation);
                    Screen.Shot("user-interface-language-dialog");

                    // Index 2 is "ja-JP", the third language passed in; it replaces the "de-DE"
                    // preselected from SelectedUICultureInfo.
                    languages.SelectedIndex = 2;
                    form.AcceptButton.PerformClick();
                });
                result = dialog.ShowDialog(null);

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("ja-JP", dialog.SelectedUICultureInfo.Name);
            }
        }
    }
}
