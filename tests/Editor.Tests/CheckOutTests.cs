/*
 * Sets up a prepared document's project as published on a server that is signed in to but recorded
 * as not reached, then opens the document in the running editor. The check-out dialog opens during
 * that call. A Windows Forms timer answers it, and records whether the check-out option was
 * enabled before closing the dialog with OK. The test then checks that the dialog appeared, that
 * check-out was not offered, and that the document opened for that file.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.ProjectApi.Implementation.Server;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// Opening a server project's document in the editor (319) in the program as its bootstrapper builds it: the editor
    /// service hands it to the check-out checker the editor's module registers, which asks the user in its dialog.
    /// </summary>
    public class CheckOutTests : IDisposable
    {
        /// <summary>
        /// One program per test instance, released in Dispose.
        /// </summary>
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void OpeningAServerDocumentNotCheckedOutAsksAndOpensItToViewWhenTheServerIsNotReached()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\"}");
            _program.Run(null, (container, window) =>
            {
                // The project is published on a server the user signed in to, which can't be reached now.
                var server = new Uri("http://127.0.0.1:9/");
                var project = file.Project;
                var publication = project.Settings.GetSettingsGroup<PublishProjectOperationSettings>();
                // Both the server address fields and the user name fields get the same value. With
                // the user type and the Published status set, IsPublished becomes true.
                publication.ServerUri.Value = publication.UnqualifiedServerUri.Value = server.AbsoluteUri;
                publication.ServerUserName.Value = publication.OriginalServerUserName.Value = "ann";
                publication.OriginalServerUserType.Value = UserManagerTokenType.CustomUser.ToString();
                publication.PublicationStatus.Value = PublicationStatus.Published;
                Assert.True(project.IsPublished);
                Assert.False(file.CheckedOut);
                var serverProjects = container.GetInstance<IServerProjectService>();
                // Init runs only when the service has no server manager yet, so a service that is
                // already set up is not set up again.
                if (serverProjects.CommuteServerManager == null)
                {
                    serverProjects.Init(project.ProjectsProvider);
                }
                var identities = container.GetInstance<IIdentityInfoCache>();
                // Caches credentials for the server and records a connection error for it, so the
                // identity cache reports the server as not reached.
                identities.SetCredentials(server.AbsoluteUri, new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser), false);
                identities.SetIdentityInfoConnectionError(server.AbsoluteUri, new WebException("not reached"));

                // The user opens the file to view, as the dialog offers.
                Form asked = null;
                bool checkoutOffered = true;
                // Open returns only after the dialog is closed, so the timer polls every 50 ms for
                // the dialog while the dialog's message loop runs.
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        var dialog = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.GetType().Name == "CheckoutFilesDialog");
                        // Once asked is set, later ticks do nothing, so the dialog is handled only
                        // once.
                        if (dialog == null || asked != null)
                        {
                            return;
                        }
                        asked = dialog;
                        // Reads the private radio button through reflection; it is expected to be
                        // disabled because the server can't be reached.
                        checkoutOffered = ((RadioButton)dialog.GetType().GetProperty("CheckoutRadioButton").GetValue(dialog)).Enabled;
                        // Setting DialogResult closes the dialog with OK, and the file is then
                        // opened to view.
                        dialog.DialogResult = DialogResult.OK;
                    };
                    timer.Start();
                    var document = _program.Open(container, file);
                    Assert.NotNull(asked);
                    Assert.False(checkoutOffered);
                    // The document that opened holds exactly the prepared file.
                    Assert.Equal(file.Guid, document.Descriptor.TranslatableFiles.Single().Guid);
                }
            });
        }
    }
}
