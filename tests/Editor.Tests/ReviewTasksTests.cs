/*
 * Checks that the complete review action finishes the current user's manual review task for the
 * open file. Before the program starts, the test adds a review task template to the prepared
 * project's workflow, creates a task from it, attaches the file as a work file and assigns it to
 * the current user. A module swaps in a message box that answers yes, so the action's questions
 * need no user. The action stays disabled until the file is opened in the review stage.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's review tasks (319) in the program as its bootstrapper builds it: the complete review action
    /// completes the user's review task of the open document's file.
    /// </summary>
    public class ReviewTasksTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void CompletingTheReviewOfTheOpenDocumentCompletesTheUsersReviewTaskOfItsFile()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\"}");
            var provider = file.Project.ProjectsProvider;
            var review = provider.Workflow.AddManualTaskTemplate("Review", "Review", null, WorkflowStage.Review, false, true);
            // The cast relies on the task made from a manual template being collaborative, which
            // gives AddFile and Assign.
            var task = (IManualCollaborativeTask)file.Project.CreateNewManualTask(review);
            task.AddFile(file, FilePurpose.WorkFile);
            task.Assign(provider.UserProvider.CurrentUser, string.Empty);
            // The module is added to the program's modules so its Initialize runs while the
            // container is set up.
            _program.Run(modules => modules.Add(new AnswerYes()), (container, window) =>
            {
                var action = window.ActionService.GetAction("ReviewOrSignOffCompleteAction");
                Assert.False(action.Enabled);
                container.GetInstance<IEditorService>().OpenTranslatableFile(file, WorkflowStage.Review);
                // The test waits for the action to become enabled before executing it, rather than
                // executing right after the open call.
                _program.WaitFor(() => action.Enabled);

                action.Execute();

                // Both the file's own completion flag and the task's status are checked.
                Assert.True(task.Files.Single().IsComplete);
                Assert.Equal(TaskStatus.Completed, task.Status);
            });
        }

        /// <summary>The user answers yes to the questions the program asks in message boxes.</summary>
        private sealed class AnswerYes : Garletor.Platform.Interfaces.DI.IModule, Garletor.Desktop.Platform.Services.IWinFormsMessageBox
        {
            public void Initialize(Garletor.Platform.Interfaces.DI.IContainer container)
            {
                // The inner SimpleInjector container is read by reflection from the wrapper's
                // private "_container" field; its options control whether an existing registration
                // may be replaced.
                var options = ((SimpleInjector.Container)container.GetType().GetField("_container", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(container)).Options;
                // Overriding is allowed for this one registration only and turned off again, so
                // later duplicate registrations are still rejected.
                options.AllowOverridingRegistrations = true;
                // A singleton that returns this module, so every resolve of the message box
                // service gets the module itself.
                container.Register<Garletor.Desktop.Platform.Services.IWinFormsMessageBox>(() => this, Garletor.Platform.Interfaces.DI.Lifestyle.Singleton);
                options.AllowOverridingRegistrations = false;
            }

            /// <summary>
            /// Only Initialize does work; this module needs nothing at the other two steps.
            /// </summary>
            public void MinimumAPIFunctionality(Garletor.Platform.Interfaces.DI.IContainer container)
            {
            }

            public void StartServices(Garletor.Platform.Interfaces.DI.IContainer container)
            {
            }

            /// <summary>
            /// Both overloads return Yes whatever the text, caption or buttons, so every question
            /// asked through this service is answered yes.
            /// </summary>
            public DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => DialogResult.Yes;

            public DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => DialogResult.Yes;
        }
    }
}
