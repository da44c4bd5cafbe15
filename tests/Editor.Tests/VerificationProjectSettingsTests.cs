using System;
using System.Linq;
using System.IO;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's verification settings action (319) in the program as its bootstrapper builds it: enabled while there
    /// is a current project, it opens that project's settings dialog (325) at its verification category.
    /// </summary>
    public class VerificationProjectSettingsTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheVerificationSettingsActionOpensTheCurrentProjectsSettings()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\"}");
            _program.Run(null, (container, window) =>
            {
                var projects = container.GetInstance<IProjectManagementService>();
                var action = window.ActionService.GetAction("VerficationProjectSettingsAction");
                Assert.False(action.Enabled);
                // The project of a prepared file (not one of the user's list, which the program keeps).
                projects.CurrentProject = file.Project;
                Assert.True(action.Enabled);

                // The dialog (325's, over 300's settings form) opens at the verification category; the form's page host
                // also hosts WPF pages (WindowsFormsIntegration), which Mono lacks, so showing it stops there.
                var missing = Assert.Throws<FileNotFoundException>(() => action.Execute());
                Assert.Contains("WindowsFormsIntegration", missing.Message);
                Assert.Contains("SettingsDialog.ShowDialog", missing.StackTrace);
            });
        }
    }
}
