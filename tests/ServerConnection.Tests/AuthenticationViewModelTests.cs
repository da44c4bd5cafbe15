/*
 * Walks the sign-in view model through a refused password and then an accepted one, against a
 * FakeServer that returns tokens only for the password pw. The view model is built from container
 * services, a relay command that sets a flag on success, and a mocked message service. The test
 * can therefore see whether the success command ran, whether one error was shown, and what state
 * the identity cache records for the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Command;
using GARLETOR.ApiClientSDK.GS.Models;
using Moq;
using Xunit;

namespace ServerConnection.Tests
{
    /// <summary>
    /// The sign-in of the add/edit server wizard and of the sign-in window the program's server connection
    /// service opens (both WPF, so through their view model).
    /// </summary>
    public class AuthenticationViewModelTests
    {
        [Fact]
        public async Task Signing_in_hands_back_the_credentials_with_the_servers_tokens_and_a_refusal_is_kept()
        {
            var container = TestContainer.Create();
            var cache = container.GetInstance<IIdentityInfoCache>();
            using (var server = new FakeServer(r => r.Form["password"] == "pw" ? (200, FakeServer.Token("a1", 3600, "r1")) : (401, "")))
            {
                bool loggedIn = false;
                var messageService = new Mock<IMessageService>();
                var viewModel = new AuthenticationViewModel(false, container.GetInstance<IClientCreator>(), container.GetInstance<IServerLoginService>(), cache,
                    new RelayCommand(() => loggedIn = true), messageService.Object, container.GetInstance<ILoggerFactory>());
                // One extra identity provider is passed in; the list checked below shows it after
                // the two built-in ones.
                viewModel.Initialize(new Uri(server.Url), new List<IdentityProviderResponse> { new IdentityProviderResponse { Name = "okta", SigninUrl = server.Url + "sso" } });
                viewModel.UserCredentials = new UserCredentials("ann", "wrong", UserManagerTokenType.CustomUser);
                // The server is registered with null credentials before signing in, so the later
                // status check has an entry to read.
                cache.SetCredentials(server.Url, null, false);

                Assert.Equal(new[] { "garletorAuth", "winAuth", "okta" }, viewModel.IdentityProviders.Select(provider => provider.Name));
                // The first provider's view is current, and the retry changes the password through
                // its Password setter.
                var userViewModel = Assert.IsType<GarletorAuthViewModel>(viewModel.CurrentViewModel);
                await viewModel.DoLoginAsync();
                Assert.False(loggedIn);
                // A refused sign-in shows exactly one error.
                messageService.Verify(service => service.ShowError(It.IsAny<string>()), Times.Once);
                Assert.Equal(CredentialState.Invalid, cache.GetConnectionInfo(server.Url).AuthenticationStatus);

                userViewModel.Password = "pw";
                await viewModel.DoLoginAsync();
                Assert.True(loggedIn);
                var credentials = viewModel.UserCredentials;
                // After success, the credentials carry the user name and type that were entered,
                // plus the tokens a1 and r1 from the server's reply.
                Assert.Equal(("ann", UserManagerTokenType.CustomUser, "a1", "r1"), (credentials.UserName, credentials.UserType, credentials.AuthToken, credentials.RefreshToken));
                // The 3600-second lifetime in the reply leaves the credentials unexpired.
                Assert.False(credentials.IsExpired);
            }
        }
    }
}
