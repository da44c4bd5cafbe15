using System;
using System.Drawing;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.Desktop.Platform.Settings;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's colours settings page (319) in the program as its bootstrapper builds it: a comment colour picked on
    /// the page is, once the page is saved, the background of the editor's comments of that severity.
    /// </summary>
    public class ColorsSettingsPageTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void AColourPickedOnTheColoursPageIsTheEditorsOnceSaved()
        {
            _program.Run(null, (container, window) =>
            {
                Assert.Contains(container.GetAllInstancesFor<ISettingsPageCategory>(), category => category is ColorsSettingsPageCategory);
                using (var page = new EditorColorsSettingsPage())
                {
                    var control = (System.Windows.Forms.Control)page.GetControl();
                    // The comment type list starts at the information comments.
                    var picker = (UltraColorPicker)control.Controls.Find("_documentCommentColorComboBox", true).Single();
                    picker.Color = Color.FromArgb(0x12, 0x34, 0x56);
                    page.Save();
                }

                var formatting = container.GetInstance<IEditorPreferences>().EditorDisplaySettings.StandardEditControlDisplaySettings.InformationCommentFormatting;
                Assert.Equal(Color.FromArgb(0x12, 0x34, 0x56), ((BackgroundColor)formatting[typeof(BackgroundColor).Name]).Value);
            });
        }
    }
}
