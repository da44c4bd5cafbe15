using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.Tests;
using Moq;
using Xunit;

namespace Garletor.MultiTerm.Tests.Studio
{
    /// <summary>
    /// The server termbase provider's Browse user interface (026), as the provider framework finds it in the plug-in
    /// manifests: its termbase selector signs in to a server (a local listener).
    /// </summary>
    public class TermbaseSelectorTests : IDisposable
    {
        private readonly TermServer _server = new TermServer();

        private readonly List<Exception> _errors = new List<Exception>();
        private readonly IMessageService _messageService = GlobalServices.MessageService;

        public TermbaseSelectorTests()
        {
            var connections = new Mock<IServerConnectionService>();
            connections.Setup(service => service.Servers).Returns(new List<Uri> { new Uri(_server.Address + "/") });
            connections.Setup(service => service.GetUserCredentials(It.IsAny<Uri>(), It.IsAny<bool>()))
                .Returns(new UserCredentials("ann", "secret", UserManagerTokenType.CustomUser));
            GlobalServices.Context.RegisterService(connections.Object, typeof(IServerConnectionService));
            var messages = new Mock<IMessageService>();
            messages.Setup(service => service.ShowError(It.IsAny<IWin32Window>(), It.IsAny<Exception>(), It.IsAny<string>()))
                .Callback<IWin32Window, Exception, string>((owner, exception, text) => _errors.Add(exception));
            GlobalServices.Context.RegisterService(messages.Object, typeof(IMessageService));
        }

        /// <summary>
        /// The selector signs in to the server chosen in its sign-in dialog with the credentials kept for it, which it
        /// keeps for the server's termbases. Under Mono the connector can't tell the machine's address (WMI), so the
        /// connection is reported as failed and the user is asked to sign in again.
        /// </summary>
        [Fact]
        public void Browsing_signs_in_to_the_chosen_server_with_its_kept_credentials()
        {
            IPluginRegistry registry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Programs.Bin));
            ITerminologyProviderWinFormsUI browser = registry.GetExtensionPoint<TerminologyProviderWinFormsUIAttribute>().Extensions.Cast<IExtension>()
                .Where(extension => extension.Plugin.Id.ToString() == "Garletor.MultiTerm.Client.TerminologyProvider")
                .Select(extension => (ITerminologyProviderWinFormsUI)extension.CreateInstance())
                .Single(ui => ui.SupportsTerminologyProviderUri(new Uri("sdltb.http://server/Legal")) && !ui.SupportsTerminologyProviderUri(new Uri("sdltb.file:///Legal.sdltb")));
            int logins = 0;
            WhenShown<Form>(selector =>
            {
                // The sign-in dialog offers the servers signed in to before; the first is chosen, and when asked
                // again the user cancels.
                WhenShown<Form>(login =>
                {
                    logins++;
                    login.AcceptButton.PerformClick();
                    WhenShown<Form>(again => { logins++; again.CancelButton.PerformClick(); }, form => form.GetType().Name == "ServerLoginDialog");
                }, form => form.GetType().Name == "ServerLoginDialog");
                Find<Button>(selector, "cmdLogin").PerformClick();
                selector.DialogResult = DialogResult.Cancel;
            }, form => form.GetType().Name == "TermbaseSelector");

            Assert.Null(browser.Browse(null));
            Assert.Equal(2, logins);
            var credential = TerminologyProviderManager.DefaultTerminologyCredentialStore.GetCredential(Garletor.MultiTerm.Core.Settings.TermbaseSettings.GetProviderUnqualifiedUri(new Uri("sdltb." + _server.Address + "/")));
            Assert.Equal("ann", credential.Credential.UserName);
            Assert.IsType<Garletor.Terminology.TerminologyProvider.Core.Exceptions.ConnectionException>(Assert.Single(_errors));
        }

        /// <summary>Does the action on the first open form of the type (that the test takes) once it shows.</summary>
        private static void WhenShown<T>(Action<T> action, Func<T, bool> which) where T : Form
        {
            var timer = new Timer { Interval = 200 };
            int ticks = 0;
            timer.Tick += (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(open => open.Visible && which(open));
                if (form == null && ++ticks < 100)
                {
                    return;
                }
                timer.Stop();
                timer.Dispose();
                Assert.NotNull(form);
                action(form);
            };
            timer.Start();
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return parent.Controls.Find(name, true).OfType<T>().Single();
        }

        public void Dispose()
        {
            GlobalServices.Context.UnregisterService(typeof(IServerConnectionService));
            GlobalServices.Context.UnregisterService(typeof(IMessageService));
            GlobalServices.Context.RegisterService(_messageService, typeof(IMessageService));
            _server.Dispose();
        }
    }
}
