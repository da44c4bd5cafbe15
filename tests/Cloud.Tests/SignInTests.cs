using System;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Account;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Telemetry;
using Garletor.TranslationStudio.LanguageCloud;
using Moq;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The cloud sign-in window's view model (249), made by the factory the language cloud module (320) registers.
    /// </summary>
    public class SignInTests
    {
        [Fact]
        public void The_sign_in_window_of_a_user_not_signed_in_shows_the_web_sign_in_at_the_configured_address()
        {
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().MinimumAPIFunctionality(container);
            new TelemetryModule(true).MinimumAPIFunctionality(container);
            // The program's exception handling service (the platform module's, which shows WPF windows).
            container.Register(() => new Mock<IExceptionHandlingService>().Object);
            new BestMatchServiceStudioIntegrationCommonModule().Initialize(container);
            new LanguageCloudModule().Initialize(container);

            var viewModel = container.GetInstance<ILoginViewModelFactory>().GetLoginViewModel();
            viewModel.SelectViewAsync().Wait();

            // Nobody is signed in: the window shows the web sign-in at the sign-in address of the program's
            // configuration (BestMatchServiceUrlsConfig, this machine), asking for a code with a PKCE challenge.
            Assert.Same(viewModel.Auth0Login, viewModel.CurrentPage);
            var request = viewModel.Auth0Login.Uri;
            Assert.StartsWith("http://localhost/", request);
            Assert.Contains("/authorize?", request);
            Assert.Contains("client_id=test-client", request);
            Assert.Contains("code_challenge_method=S256", request);
            Assert.False(container.GetInstance<ILanguageCloudService>().IsLoggedIn());
        }

        [Fact]
        public void The_account_page_with_an_account_still_signed_in_but_no_accounts_listed_shows_that_there_is_none()
        {
            var accounts = new LoginAccountViewModel(null, default(Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Infrastructure.AccountsLoginCommandAggregator),
                null, null, null, null, null, null)
            {
                LoggedAccount = new Mock<IAccount>().Object,
                Accounts = new System.Collections.Generic.List<IAccount>()
            };

            accounts.InitializeAccounts();

            Assert.True(accounts.HasNoAccounts);
            Assert.Null(accounts.SelectedAccount);
        }
    }
}
