/*
 * Checks the user management client that IUserManagerClientFactory hands out, which takes its
 * credentials from the identity cache entry for the server's address. The first test lists users
 * with a cached token that is still valid, so exactly one GET is made. The second test drives the
 * servers dialog through its private fields. It selects the fake server's row, clicks the change
 * password button, and fills in the password dialog from a timer. The server refuses the PUT, and
 * the cached password must stay as it was while the error reaches the exception handling service.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.ExceptionHandling;
using Infragistics.Win.UltraWinGrid;
using Moq;
using Xunit;

namespace ServerConnection.Tests
{
    /// <summary>
    /// The server's user management client as the server connection module hands it out.
    /// </summary>
    public class UserManagerClientTests
    {
        [Fact]
        public void The_servers_users_are_listed_with_the_kept_token()
        {
            var container = TestContainer.Create();
            using (var server = new FakeServer(r => (200, "[{\"Name\":\"ann\",\"DisplayName\":\"Ann\",\"UserType\":\"CustomUser\"},{\"Name\":\"bob\",\"UserType\":\"WindowsUser\"}]")))
            {
                // The token is valid for another hour, so the client uses a0 as it is and no
                // renewal request reaches the server, which Assert.Single below depends on.
                var credentials = new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) };
                container.GetInstance<IIdentityInfoCache>().SetCredentials(server.Url, credentials, false);

                using (var client = container.GetInstance<IUserManagerClientFactory>().Create(server.Url))
                {
                    var users = client.GetAllUsers();

                    // The second user has no display name in the answer; only the names and the
                    // first display name are checked.
                    Assert.Equal(new[] { "ann", "bob" }, Array.ConvertAll(users, u => u.Name));
                    Assert.Equal("Ann", users[0].DisplayName);
                }
                var call = Assert.Single(server.Requests);
                Assert.Equal("GET /api/management/v2/users", call.ToString());
                Assert.Equal("Bearer a0", call.Headers["Authorization"]);
            }
        }

        /// <summary>
        /// A password change the server refuses, asked for in the servers dialog, leaves the kept password as it was.
        /// </summary>
        [Fact]
        public void A_new_password_the_server_refuses_is_not_kept()
        {
            // StartApi gives the container shared by the whole test run, set up as the plug-in
            // manager hands it out, rather than a fresh one from Create.
            var container = TestContainer.StartApi();
            var cache = container.GetInstance<IIdentityInfoCache>();
            string user = "{\"Name\":\"ann\",\"UserType\":\"GARLETORUser\",\"UniqueId\":\"" + Guid.NewGuid() + "\"}";
            // Every PUT, the password change, gets a 400 with an empty body; every other request
            // gets the user as JSON.
            using (var server = new FakeServer(r => r.Method == "PUT" ? (400, "") : (200, user)))
            {
                cache.SetCredentials(server.Url, new UserCredentials("ann", "old", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) }, false);
                cache.SetIdentityInfoCommunicationStatus(server.Url);
                var exceptionHandler = new Mock<IExceptionHandlingService>();
                using (var dialog = new ServersDialog(null, null, null, null, exceptionHandler.Object, new Mock<IExceptionDisplayFilterManager>().Object,
                    cache, null, container.GetInstance<IUserManagerClientFactory>()))
                using (var timer = new Timer { Interval = 100 })
                {
                    // The click below is expected to hold the password dialog open until it
                    // closes, so the test cannot fill it in afterwards. Instead the timer ticks
                    // every 100 ms while that dialog runs and waits until the form exists. It then
                    // stops itself, types the old password and the new one twice, and sets
                    // DialogResult to OK, which closes the form.
                    timer.Tick += (sender, e) =>
                    {
                        var form = Application.OpenForms.OfType<ChangePasswordDialog>().FirstOrDefault();
                        if (form == null)
                            return;
                        timer.Stop();
                        form.Controls.Find("_oldPasswordTextBox", true)[0].Text = "old";
                        form.Controls.Find("_newPasswordTextBox", true)[0].Text = "new";
                        form.Controls.Find("_confirmPasswordTextBox", true)[0].Text = "new";
                        form.DialogResult = DialogResult.OK;
                    };
                    dialog.Show();
                    // The grid and the button are private fields reached by reflection; renaming
                    // either one breaks this test.
                    var grid = (UltraGrid)typeof(ServersDialog).GetField("_grid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    foreach (UltraGridRow row in grid.Rows)
                        row.Selected = new Uri((string)row.ListObject) == new Uri(server.Url);
                    timer.Start();
                    ((ToolStripButton)typeof(ServersDialog).GetField("_changePasswordToolstripButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                }

                // At least one exception must have reached the handler.
                exceptionHandler.Verify(h => h.HandleException(It.IsAny<Exception>(), It.IsAny<string>()));
                Assert.Equal("PUT", server.Requests.Last().Method);
                // After the refused change the cache still holds the old password, while the last
                // request was the PUT.
                Assert.Equal("old", cache.GetUserCredentials(server.Url).Password);
            }
        }
    }
}
