using System;
using System.Reflection;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The hit list settings page of the editor's options (319), in the program as its bootstrapper builds it. Its view
    /// is WPF, which Mono lacks: the page's view model is made as the page's GetControl makes it, over the settings the
    /// page edits.
    /// </summary>
    public class HitListSettingsTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private const string Namespace = "Garletor.TranslationStudio.Editor.Terminology.HitListSettings.";
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void AHitListSettingChangedOnThePageIsKept()
        {
            _program.Run(null, (container, window) =>
            {
                Assert.NotNull(window.ActionService.GetAction("MultiTermHitListSettingsAction"));
                using (var options = container.GetInstance<ISettingsDialogFactory>().CreateUserSettingsDialog())
                {
                    var page = options.ActivateSettingsPage("Editor_SettingsPageCategory", "Editor_HitList_SettingsPage").SettingsPage;
                    var viewModel = ViewModel(page.GetType().GetField("EditingSettings", Private).GetValue(page));
                    page.GetType().GetField("_viewModel", Private).SetValue(page, viewModel);
                    viewModel.GetType().GetProperty("ShowLanguage").SetValue(viewModel, true);
                    page.Save();
                }
                Assert.True(container.GetInstance<IEditorPreferences>().HitListSettings.ShowLanguage);
            });
        }

        /// <summary>
        /// Exported in MultiTerm's format (a file named .xml) and imported back, the page's fonts keep their places,
        /// though MultiTerm names them otherwise; a file of another kind is not exported.
        /// </summary>
        [Fact]
        public void TheSettingsExportedInMultiTermsFormatImportBack()
        {
            _program.Run(null, (container, window) =>
            {
                var settings = container.GetInstance<IEditorPreferences>().HitListSettings;
                var viewModel = ViewModel(settings);
                var source = (Garletor.TranslationResourcesApi.TB.FontSettings)viewModel.GetType().GetProperty("SourceFont", Private).GetValue(viewModel);
                source.Size = 21;
                var wrapper = Activator.CreateInstance(typeof(EditorModule).Assembly.GetType(Namespace + "Wrappers.HitListSettingsPersistenceWrapper"),
                    container.GetInstance<IUserSettingsService>(), container.GetInstance<IPath>());
                var serialize = wrapper.GetType().GetMethod("Serialize");
                Assert.False((bool)serialize.Invoke(wrapper, new[] { viewModel, null, ".txt" }));
                var arguments = new[] { viewModel, null, ".xml" };
                Assert.True((bool)serialize.Invoke(wrapper, arguments));
                var exported = (System.Xml.XmlDocument)arguments[1];
                Assert.NotNull(exported.SelectSingleNode("/HitListSettings/Font[@name='Term'][@size='21']"));

                settings.SourceFont = new Garletor.TranslationResourcesApi.TB.FontSettings("Arial", 8, 0, 0);
                Assert.True((bool)wrapper.GetType().GetMethod("Deserialize").Invoke(wrapper, new object[] { settings, exported, "hitlist.xml" }));
                Assert.Equal(21, settings.SourceFont.Size);
                Assert.NotEqual(21, settings.TargetFont.Size);
            });
        }

        private static object ViewModel(object settings)
        {
            return Activator.CreateInstance(typeof(EditorModule).Assembly.GetType(Namespace + "HitListSettingsViewModel"), settings);
        }
    }
}
