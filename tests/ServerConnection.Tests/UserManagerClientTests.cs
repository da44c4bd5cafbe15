using System;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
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
                var credentials = new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) };
                container.GetInstance<IIdentityInfoCache>().SetCredentials(server.Url, credentials, false);

                using (var client = container.GetInstance<IUserManagerClientFactory>().Create(server.Url))
                {
                    var users = client.GetAllUsers();

                    Assert.Equal(new[] { "ann", "bob" }, Array.ConvertAll(users, u => u.Name));
                    Assert.Equal("Ann", users[0].DisplayName);
                }
                var call = Assert.Single(server.Requests);
                Assert.Equal("GET /api/management/v2/users", call.ToString());
                Assert.Equal("Bearer a0", call.Headers["Authorization"]);
            }
        }
    }
}
