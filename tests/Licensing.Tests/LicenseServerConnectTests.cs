/*
 * Tests the license server connection view model through hand-written doubles. Configuration
 * records what the model saves; Manager answers whether a server exists and which features it
 * offers; View records every page, activation and message the model asks for in Shown. Create
 * calls the non-public constructor by reflection with the manager, the configuration, and the view
 * passed twice, once as view and once as message box. ActivateAndWait runs the activate command
 * under a plain SynchronizationContext, restores the caller's context, and then waits up to five
 * seconds on FetchEditionsTask, so the assertions see the finished edition fetch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Garletor.Common.Licensing.Provider.Core;
using Garletor.Common.Licensing.Provider.Core.UI;
using Garletor.Common.Licensing.Provider.Core.UI.WPFControls;
using Xunit;

namespace Garletor.Licensing.Tests
{
    public class LicenseServerConnectTests
    {
        private class Configuration : ILicensingProviderConfiguration
        {
            public string ProviderId => "test";
            public string Name { get; set; }
            public bool UseLicenseServer { get; set; }
            public string LicenseServer { get; set; }
            public string CheckedOutEdition { get; set; }
            /// <summary>
            /// The server's features are matched against these ids; a feature with no edition here
            /// is ignored.
            /// </summary>
            public IList<LicenseEdition> AvailableEditions { get; } = new List<LicenseEdition>
            {
                new LicenseEdition { Id = "pro", DisplayName = "Professional" },
                new LicenseEdition { Id = "workgroup", DisplayName = "Workgroup" },
                new LicenseEdition { Id = "free", DisplayName = "Freelance" }
            };
            /// <summary>
            /// Set to false, this makes the server name read-only, and refreshing then shows an
            /// information message.
            /// </summary>
            public bool CanUpdate = true;
            public bool CanUpdateLicenseServerName() => CanUpdate;
        }

        private class Manager : ILicenseManager
        {
            public string[] Features = new string[0];
            public void ShowContextHelp(LicensingHelpIDs helpId) { }
            public bool ServerExists(string serverName, out string error)
            {
                // Only the name "known" exists; any other name gets an error text that includes
                // the name, which View records.
                error = serverName == "known" ? null : "no server " + serverName;
                return error == null;
            }
            public IEnumerable<string> GetFeaturesAvailableOnServer() => Features;
        }

        private class View : ILicenseManagerView, IMessageBox
        {
            public readonly List<string> Shown = new List<string>();
            public bool IsProcessInProgress { get; set; }
            public void ShowStatusPage() => Shown.Add("status");
            public void ShowAlternativeActivationOptionsPage() => Shown.Add("alternatives");
            public void PerformNetworkActivation(string serverName) => Shown.Add("activate " + serverName);
            public void ShowInformation(string message, string title) => Shown.Add("info");
            public void ShowError(string message, string title) => Shown.Add("error " + message);
            public void ShowException(string message, Exception exception) => Shown.Add("exception");
        }

        private static LicenseServerConnectViewModel Create(Configuration configuration, Manager manager, View view)
        {
            // The argument order must match the constructor: manager, configuration, view, message
            // box.
            return (LicenseServerConnectViewModel)Activator.CreateInstance(typeof(LicenseServerConnectViewModel),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { manager, configuration, view, view }, null);
        }

        private static void ActivateAndWait(LicenseServerConnectViewModel model)
        {
            var context = SynchronizationContext.Current;
            // A fresh base context is installed for the command, and the finally block puts back
            // whatever was there before, null included.
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            try
            {
                model.ActivateCommand.Execute(null);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
            ((Task)typeof(LicenseServerConnectViewModel).GetProperty("FetchEditionsTask", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(model))?.Wait(5000);
        }

        [Fact]
        public void RefreshShowsTheConfiguredServerOrTheAdministratorsMessage()
        {
            var view = new View();
            var model = Create(new Configuration { LicenseServer = "known" }, new Manager(), view);
            var changed = new List<string>();
            model.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // Refreshing copies the configured server into ServerName and raises change
            // notifications for the activate and read-only flags; no message is shown while the
            // name can be edited.
            model.RefreshDisplay();
            Assert.Equal("known", model.ServerName);
            Assert.False(model.IsServerNameReadOnly);
            Assert.True(model.IsActivateEnabled);
            Assert.Contains("IsActivateEnabled", changed);
            Assert.Contains("IsServerNameReadOnly", changed);
            Assert.Empty(view.Shown);

            // The same View is reused, so Shown holds only the information message from this
            // second refresh.
            model = Create(new Configuration { CanUpdate = false }, new Manager(), view);
            model.RefreshDisplay();
            Assert.Null(model.ServerName);
            Assert.True(model.IsServerNameReadOnly);
            Assert.Equal(new[] { "info" }, view.Shown);
        }

        [Fact]
        public void EnterStartsNoActivationWhileNoServerIsNamed()
        {
            var view = new View();
            var model = Create(new Configuration { CanUpdate = false }, new Manager(), view);
            model.RefreshDisplay();
            Assert.False(model.IsActivateEnabled);

            // Enter with no server named must neither start activation nor mark the view as busy.
            model.EnterCommand.Execute(null);

            Assert.False(model.IsActivating);
            Assert.False(view.IsProcessInProgress);
            Assert.Equal(new[] { "info" }, view.Shown);
        }

        [Fact]
        public void UnknownServerIsReportedAndLeavesTheServerUnused()
        {
            var configuration = new Configuration();
            var view = new View();
            var model = Create(configuration, new Manager(), view);
            // The surrounding spaces are trimmed before the lookup, as the error text below names
            // the server without them.
            model.ServerName = " elsewhere ";

            ActivateAndWait(model);

            Assert.Equal(new[] { "error no server elsewhere" }, view.Shown);
            // A rejected server must not be switched on in the configuration, and the model and
            // view must leave the busy state.
            Assert.False(configuration.UseLicenseServer);
            Assert.False(model.IsActivating);
            Assert.False(view.IsProcessInProgress);
        }

        [Fact]
        public void ServerEditionsAreOfferedOrTheOnlyOneIsCheckedOut()
        {
            var configuration = new Configuration();
            var manager = new Manager { Features = new[] { "workgroup", "free", "unknown" } };
            var view = new View();
            var model = Create(configuration, manager, view);
            model.ServerName = "known";

            ActivateAndWait(model);
            Assert.True(configuration.UseLicenseServer);
            Assert.Equal("known", configuration.LicenseServer);
            Assert.True(model.IsSelectingEdition);
            // "pro" is not among the server's features, so it is disabled, and "workgroup", the
            // first offered edition, is preselected.
            Assert.Equal(new[] { false, true, true }, model.LicenseEditions.Select(e => e.IsEnabled));
            Assert.Equal("workgroup", model.SelectedEdition.Name);
            Assert.True(model.IsConnectEnabled);

            // Enter checks out the selected edition and asks the view to activate against the
            // named server.
            model.EnterCommand.Execute(null);
            Assert.Equal("workgroup", configuration.CheckedOutEdition);
            Assert.Equal(new[] { "activate known" }, view.Shown);

            // With a single matching feature no choice is offered: "pro" is checked out at once
            // and activation follows.
            manager.Features = new[] { "pro" };
            model = Create(configuration, manager, view);
            model.ServerName = "known";
            ActivateAndWait(model);
            Assert.False(model.IsSelectingEdition);
            Assert.Equal("pro", configuration.CheckedOutEdition);
            Assert.Equal("activate known", view.Shown.Last());
        }
    }
}
