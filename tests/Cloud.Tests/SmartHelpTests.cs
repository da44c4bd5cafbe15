/*
 * Drives the help panel's view model against a FakeServer. Panel builds a container, points the
 * account context at the server, signs it in, and creates the view model by reflection on a help
 * service that uses the container's client builder. Get reads view-model properties by name, and
 * WaitFor polls because the entitlement check and the answer arrive asynchronously. One test
 * answers the permission and help routes, then checks the shown answer, the query and the bearer
 * header. The other refuses the entitlement and checks that sending stays disabled.
 */
using System;
using System.Collections;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.SmartHelp;
using Moq;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The help panel (320): its view model asks the help service, over the account's client builder (249), pointed at
    /// the fake back end.
    /// </summary>
    public class SmartHelpTests
    {
        /// <summary>
        /// Canned help reply whose two snippets share one title; the first test expects only one
        /// snippet in the shown message.
        /// </summary>
        private static readonly string Answer = "{\"result\":\"ok\",\"answer\":\"Use the project wizard.\",\"snippets\":["
            + "{\"readmoreTitle\":\"Projects\",\"readmoreLink\":\"http://127.0.0.1/help/projects\",\"content\":\"Creating a project\"},"
            + "{\"readmoreTitle\":\"Projects\",\"readmoreLink\":\"http://127.0.0.1/help/projects2\",\"content\":\"Again\"}]}";

        /// <summary>
        /// The view model type is reached by its full name and built through Activator, so the
        /// argument order must match its constructor: help service, sign-in service, process
        /// starter.
        /// </summary>
        private static object Panel(FakeServer server)
        {
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().MinimumAPIFunctionality(container);
            new BestMatchServiceStudioIntegrationCommonModule().Initialize(container);
            var account = container.GetInstance<IApiContext>();
            account.UrlGlobalApi = server.Url;
            account.UrlRegionalApi = server.Url.TrimEnd('/');
            account.AccessToken = "tok";
            // Marks the account signed in with token tok; the Authorization header check in the
            // first test depends on this value.
            account.HasAccountLoggedIn = true;
            var signIn = new Mock<ILanguageCloudService>();
            // The sign-in mock always reports a signed-in user, which the second test relies on
            // through IsLoggedInWithoutEntitlement.
            signIn.Setup(s => s.IsLoggedIn()).Returns(true);
            var viewModel = typeof(SmartHelpService).Assembly.GetType("Garletor.TranslationStudio.LanguageCloud.SmartHelp.ViewModel.SmartHelpViewModel");
            return Activator.CreateInstance(viewModel, new SmartHelpService(container.GetInstance<IApiClientBuilder>()), signIn.Object, new Mock<IProcessStarter>().Object);
        }

        /// <summary>
        /// GetProperty returns null for an unknown name, so a misspelt property fails here with a
        /// NullReferenceException rather than a clear assertion.
        /// </summary>
        private static object Get(object panel, string name) => panel.GetType().GetProperty(name).GetValue(panel);

        private static bool WaitFor(Func<bool> condition)
        {
            // Polls at most 200 times at 50 ms, about ten seconds in all.
            for (var i = 0; i < 200 && !condition(); i++)
            {
                Thread.Sleep(50);
            }

            // Evaluates the condition once more, so a condition that becomes true during the last
            // sleep still passes.
            return condition();
        }

        [Fact]
        public void A_question_sent_from_the_help_panel_shows_the_services_answer_with_one_citation_a_title()
        {
            // Routes by path prefix: the permission check grants consumption, the help query gets
            // Answer, and any other request gets an empty object.
            using (var server = new FakeServer(r => new FakeServer.Answer
            {
                Body = r.Path.StartsWith("/studio-bff/v1/permissions/") ? "{\"canConsume\":true}" : r.Path.StartsWith("/studio-bff/v1/smart-help?") ? Answer : "{}"
            }))
            {
                var panel = Panel(server);
                panel.GetType().GetProperty("CurrentQuestion").SetValue(panel, "How do I make a project?");
                // Sending becomes enabled only after the asynchronous entitlement answer arrives,
                // so the test waits instead of asserting at once.
                Assert.True(WaitFor(() => (bool)Get(panel, "IsSendButtonEnabled")));

                ((ICommand)Get(panel, "SendCommand")).Execute(null);

                var messages = (IList)Get(panel, "Messages");
                // Two messages are expected: the question at index 0 and the service's answer at
                // index 1.
                Assert.True(WaitFor(() => messages.Count == 2));
                Assert.Equal("Use the project wizard.", (string)Get(messages[1], "Message"));
                Assert.Equal(1, ((IList)Get(messages[1], "Snippets")).Count);
                // Single also proves that exactly one help request was sent for the one command.
                var request = server.Requests.Single(r => r.Path.StartsWith("/studio-bff/v1/smart-help?"));
                Assert.Contains("question=How", request.Path);
                // The scheme is compared without regard to case, so both "Bearer" and "bearer"
                // pass.
                Assert.Equal("bearer tok", request.Headers["Authorization"], ignoreCase: true);
            }
        }

        [Fact]
        public void A_signed_in_user_whose_account_has_no_help_entitlement_cannot_send()
        {
            // Only the exact entitlement route returns canConsume false; every other request gets
            // an empty object.
            using (var server = new FakeServer(r => new FakeServer.Answer
            {
                Body = r.Path.StartsWith("/studio-bff/v1/permissions/Smart_help/canconsume") ? "{\"canConsume\":false}" : "{}"
            }))
            {
                var panel = Panel(server);
                // A question is filled in so that the disabled send button can only come from the
                // missing entitlement, not from an empty question.
                panel.GetType().GetProperty("CurrentQuestion").SetValue(panel, "How do I make a project?");

                // The send button is updated just after the entitlement answer is kept.
                Assert.True(WaitFor(() => (bool)Get(panel, "IsLoggedInWithoutEntitlement") && !(bool)Get(panel, "IsSendButtonEnabled")));
            }
        }
    }
}
