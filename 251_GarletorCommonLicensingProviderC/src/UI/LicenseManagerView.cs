/*
 * A WPF control that rebuilds its content in code for each page: the status page with a close
 * button, and the alternative activation options page with a back button. Initialize must be
 * called before any page is shown, because the pages read the license through the LicenseManager
 * it supplies. Network activation refreshes the license from the provider, raises the changing and
 * changed events, and returns to the status page whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Extensions.Logging;

namespace Garletor.Common.Licensing.Provider.Core.UI
{
    /// <summary>
    /// The licensing UI an application places in its window: it shows the license status, with a
    /// close button, and takes a license from a license server on request.
    /// </summary>
    public class LicenseManagerView : UserControl, ILicensingDialog, ILicenseManagerView
    {
        private readonly IMessageBox _messageBox;
        private readonly LicensingFormConfiguration _formConfiguration;
        private readonly ILogger<LicenseManagerView> _log;
        private LicenseManager _licenseManager;

        public LicenseManagerView(ILoggerFactory loggerFactory, IMessageBox messageBox, LicensingFormConfiguration formConfiguration, ThemeManager themeManager)
        {
            _log = loggerFactory.CreateLogger<LicenseManagerView>();
            _messageBox = messageBox;
            _formConfiguration = formConfiguration;
        }

        public ICommand CloseCommand { get; set; }

        public bool CanActivateAPerpetual { get; set; }

        public event EventHandler CloseUI;

        public event EventHandler LicenseStatusChanging;

        public event EventHandler LicenseStatusChanged;

        public bool IsProcessInProgress
        {
            // Busy state is stored as the control's disabled state, so disabling the control by
            // other means also reads as busy.
            get => !IsEnabled;
            set
            {
                IsEnabled = !value;
                // A null cursor restores the inherited one.
                Cursor = value ? Cursors.Wait : null;
            }
        }

        public void Initialize(LicenseManager licenseManager, IList<CustomStatusPage> customPages)
        {
            // Must run before any Show method, since they dereference the manager.
            _licenseManager = licenseManager;
            ShowStatusPage();
        }

        public void ShowStatusPage()
        {
            var license = _licenseManager.ProductLicense;
            // A null license, or any status other than Activated (Expired included), shows as not
            // activated.
            var status = license != null && license.Status == LicenseStatus.Activated
                ? StringResources.LicenseStatus_Activated
                : StringResources.LicenseStatus_NotActivated;

            var close = new Button { Content = StringResources.LicensingDialog_Close, HorizontalAlignment = HorizontalAlignment.Right };
            // Close raises CloseUI first, then runs CloseCommand if it allows.
            close.Click += (sender, e) => Close();

            var page = new StackPanel { Margin = new Thickness(10) };
            page.Children.Add(new TextBlock { Text = status, TextWrapping = TextWrapping.Wrap });
            page.Children.Add(close);
            // Replacing Content discards the previous page along with its buttons and handlers.
            Content = page;
        }

        public void ShowAlternativeActivationOptionsPage()
        {
            var back = new Button { Content = StringResources.LicensingDialog_Back, HorizontalAlignment = HorizontalAlignment.Right };
            back.Click += (sender, e) => ShowStatusPage();

            var page = new StackPanel { Margin = new Thickness(10) };
            page.Children.Add(new TextBlock { Text = StringResources.AlternativeActivationOptions_Text, TextWrapping = TextWrapping.Wrap });
            page.Children.Add(back);
            Content = page;
        }

        public void PerformNetworkActivation(string serverName)
        {
            IsProcessInProgress = true;
            try
            {
                // The server name is not passed on; the provider returns the license under its
                // current configuration, and the name appears only in the error message.
                var license = _licenseManager.RefreshLicense();
                // Changing is raised after the refresh, not before it; both events fire even when
                // no license results, but neither fires if refreshing throws.
                LicenseStatusChanging?.Invoke(this, EventArgs.Empty);
                if (license == null || license.Status != LicenseStatus.Activated)
                {
                    _messageBox.ShowError(string.Format(StringResources.LicenseServer_NoLicense, serverName), StringResources.LicenseServerActivationTitleBar);
                }
                LicenseStatusChanged?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Any failure is logged and shown instead of rethrown, so the status page below is
                // rebuilt either way.
                _log.LogError(ex, "Network activation failed");
                _messageBox.ShowException(StringResources.LicenseStatusControl_LicError, ex);
            }
            finally
            {
                // Re-enables the control and resets the cursor even after a failure.
                IsProcessInProgress = false;
            }

            ShowStatusPage();
        }

        private void Close()
        {
            CloseUI?.Invoke(this, EventArgs.Empty);
            // With no command, or with CanExecute false, closing is left to the CloseUI handlers.
            if (CloseCommand?.CanExecute(null) == true)
            {
                CloseCommand.Execute(null);
            }
        }
    }
}
