/*
 * Runs the connection settings page against TermServer, with a recording message service in place
 * of the program's. A timer fills in and accepts the password dialog that the page's button opens.
 * The test then checks the calls the server recorded, the password kept on the connector and the
 * messages shown. The program's own message service is put back in finally, whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Editor.Settings;
using Garletor.Terminology.TerminologyProvider.Core;
using Moq;
using Xunit;

namespace Garletor.MultiTerm.Tests.Studio
{
    /// <summary>
    /// The editor's connection settings page changes the password of the user signed in to a terminology server (a
    /// local listener): the page's password dialog signs in with the current password and asks the server for the
    /// new one.
    /// </summary>
    public class ConnectionSettingsTests
    {
        [Fact]
        public void The_password_change_is_sent_to_the_server_signed_in_with_the_current_password()
        {
            // The messages the page and its dialog show are kept.
            var messages = new List<string>();
            // Every ShowInformation and ShowError overload records its text; the exception
            // overload also adds the exception, so a failure shows its cause in the assertion
            // message below.
            var messageService = new Mock<IMessageService>();
            messageService.Setup(service => service.ShowInformation(It.IsAny<IWin32Window>(), It.IsAny<string>())).Callback<IWin32Window, string>((owner, text) => messages.Add(text));
            messageService.Setup(service => service.ShowError(It.IsAny<IWin32Window>(), It.IsAny<string>())).Callback<IWin32Window, string>((owner, text) => messages.Add(text));
            messageService.Setup(service => service.ShowError(It.IsAny<IWin32Window>(), It.IsAny<Exception>(), It.IsAny<string>())).Callback<IWin32Window, Exception, string>((owner, exception, text) => messages.Add(text + " " + exception));
            // Keeps the program's message service, if one is registered, so it can be restored
            // later.
            GlobalServices.Context.TryGetService(out IMessageService programMessageService);
            GlobalServices.Context.RegisterService(messageService.Object, typeof(IMessageService));
            try
            {
                using (var server = new TermServer())
                using (var page = new ConnectionSettingsPageControl())
                {
                    // Signs in as ann with the password secret, which is the old password the
                    // dialog is later given.
                    var connector = new TermbaseConnector
                    {
                        ServerInfo = new ServerInfo
                        {
                            BusinessServerConnection = new Uri(server.Address + "/"),
                            User = new TerminologyUserCredentials("ann", "secret", TerminologyUserManagerTokenType.Basic),
                        },
                    };
                    page.Connector = connector;

                    // filledIn makes sure the dialog is filled in only once; a later tick that
                    // still finds it visible means the change failed, and cancelling it lets the
                    // click return.
                    bool filledIn = false;
                    var timer = new Timer { Interval = 200 };
                    timer.Tick += (sender, e) =>
                    {
                        var dialog = Application.OpenForms.OfType<ChangePasswordDialog>().FirstOrDefault(form => form.Visible);
                        if (dialog != null && !filledIn)
                        {
                            filledIn = true;
                            dialog.Controls.Find("_OldPassword", true).Single().Text = "secret";
                            dialog.Controls.Find("_NewPassword", true).Single().Text = "s3cret!";
                            dialog.Controls.Find("_ConfirmPassword", true).Single().Text = "s3cret!";
                            dialog.AcceptButton.PerformClick();
                        }
                        else if (dialog != null)
                        {
                            // The dialog stayed open after an error.
                            dialog.DialogResult = DialogResult.Cancel;
                        }
                    };
                    timer.Start();
                    ((Button)page.Controls.Find("btnChangeRemotePassword", true).Single()).PerformClick();
                    timer.Stop();

                    // On failure, the recorded messages are shown joined by bars.
                    Assert.True(server.Bodies("ServerSetPassword").Any(), string.Join(" | ", messages));
                    Assert.Contains(">ann</bstrUserId>", server.Bodies("ServerLogIn").Single());
                    string change = server.Bodies("ServerSetPassword").Single();
                    // The change is sent with session7, the cookie from TermServer's sign-in
                    // answer, so it is made within that session.
                    Assert.Contains("<bstr_cookie>session7</bstr_cookie>", change);
                    Assert.Contains("<bstr_oldPassword>secret</bstr_oldPassword>", change);
                    Assert.Contains("<bstr_newPassword>s3cret!</bstr_newPassword>", change);
                    // After a successful change, the connector keeps the new password.
                    Assert.Equal("s3cret!", connector.ServerInfo.User.Password);
                    // The only message shown is the success text, so no error was reported along
                    // the way.
                    Assert.Equal(new[] { Garletor.MultiTerm.Core.Resources.ResourceLibrary.GetString("Password_Change_Succeeded_Text") }, messages);
                }
            }
            finally
            {
                // Unregisters the recording service whether or not the test passed.
                GlobalServices.Context.UnregisterService(typeof(IMessageService));
                if (programMessageService != null)
                {
                    GlobalServices.Context.RegisterService(programMessageService, typeof(IMessageService));
                }
            }
        }
    }
}
