using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.FileCheck;
using Garletor.DesktopLicensing.Core;
using Garletor.DesktopLicensing.Core.Logging;

namespace Garletor.DesktopLicensing
{
    /// <summary>
    /// The license manager window: it shows the license status with links to the licensing pages,
    /// shows one page at a time under its title, and runs the online activation and deactivation
    /// that the pages ask for.
    /// </summary>
    public class LicenseManagerForm : Form
    {
        private readonly Label _titleLabel = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font(SystemFonts.DefaultFont.FontFamily, 12f) };
        private readonly Label _subTitleLabel = new Label { Dock = DockStyle.Top, Height = 36 };
        private readonly Panel _pagePanel = new Panel { Dock = DockStyle.Fill };

        public LicenseManagerForm(LicenseManager licenseManager)
        {
            LicenseManager = licenseManager;
            Text = StringResources.LicenseManagerForm_Title;
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(_pagePanel);
            Controls.Add(_subTitleLabel);
            Controls.Add(_titleLabel);
            ShowStatusPage();
        }

        public LicenseManager LicenseManager { get; }

        public void ShowStatusPage()
        {
            string status;
            try
            {
                status = LicenseManager.GetLicense().Authorize() ? StringResources.LicenseStatus_Authorized : StringResources.LicenseStatus_NotAuthorized;
            }
            catch (FileCheckException ex)
            {
                status = string.Format(StringResources.LicenseStatus_NoLicense, ex.Message);
            }

            var page = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(12) };
            page.Controls.Add(new Label { Text = status, AutoSize = true, MaximumSize = new Size(600, 0) });
            AddLink(page, StringResources.StatusPage_OnlineActivation, () => ShowPage(new OnlineActivationControl()));
            AddLink(page, StringResources.StatusPage_OnlineDeactivation, () => ShowPage(new OnlineDeactivationControl()));
            AddLink(page, StringResources.StatusPage_OfflineDeactivation, ShowOfflineDeactivationPage);
            AddLink(page, StringResources.StatusPage_BorrowLicense, () => ShowPage(new BorrowLicenseControl()));
            AddLink(page, StringResources.StatusPage_Diagnostics, () => ShowPage(new DiagnosticPageControl()));
            ShowPage(page, StringResources.StatusPage_MainTitle, string.Empty);
        }

        public void ShowAlternativeActivationOptionsPage()
        {
            var page = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(12) };
            page.Controls.Add(new Label { Text = StringResources.AlternativeActivationOptions_Text, AutoSize = true, MaximumSize = new Size(600, 0) });
            AddLink(page, StringResources.StatusPage_BorrowLicense, () => ShowPage(new BorrowLicenseControl()));
            AddLink(page, StringResources.LicenseManagerForm_Back, ShowStatusPage);
            ShowPage(page, StringResources.AlternativeActivationOptions_MainTitle, string.Empty);
        }

        public void ShowOfflineDeactivationPage()
        {
            ShowPage(new OfflineDeactivationControl());
        }

        /// <summary>
        /// Activates the code online and shows the new status; a refusal is shown and the page stays.
        /// </summary>
        public void PerformOnlineActivation(string activationCode)
        {
            try
            {
                LicenseManager.CurrentProduct.Activate(activationCode);
                LicenseManager.RegistryAccess.SaveLicenseCode(activationCode);
                LicenseManager.IsLicenseActivated = true;
                LicenseManager.ClearCachedLicense();
                ShowStatusPage();
            }
            catch (Exception ex)
            {
                DefaultLog.Error("PerformOnlineActivation", ex);
                Helpers.ShowException(this, StringResources.OnlineActivation_Failed, ex);
            }
        }

        /// <summary>
        /// Deactivates the code online and shows the new status; after a refusal the given page, if
        /// any, is shown.
        /// </summary>
        public void PerformOnlineDeactivation(string activationCode, Action showOnFailure)
        {
            try
            {
                LicenseManager.CurrentProduct.Deactivate(activationCode);
                LicenseManager.RegistryAccess.ClearLicenseCode();
                LicenseManager.IsLicenseActivated = false;
                LicenseManager.ResetCurrentLicense();
                ShowStatusPage();
            }
            catch (Exception ex)
            {
                DefaultLog.Error("PerformOnlineDeactivation", ex);
                Helpers.ShowException(this, StringResources.OnlineDeactivation_Failed, ex);
                showOnFailure?.Invoke();
            }
        }

        /// <summary>
        /// Deactivates the stored activation code online, after asking the user when wanted.
        /// </summary>
        public void PerformOnlineDeactivation(bool askForConfirmation, Action showOnFailure)
        {
            if (askForConfirmation && MessageBox.Show(this, StringResources.OnlineDeactivation_Confirm, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            PerformOnlineDeactivation(LicenseManager.RegistryAccess.ReadLicenseCode(), showOnFailure);
        }

        private void ShowPage(LicensePageControl page)
        {
            page.LicenseManager = LicenseManager;
            page.LicenseManagerForm = this;
            page.Dock = DockStyle.Fill;
            ShowPage(page, page.MainTitle, page.SubTitle);
            page.RefreshDisplay();
        }

        private void ShowPage(Control page, string mainTitle, string subTitle)
        {
            _pagePanel.Controls.Clear();
            _pagePanel.Controls.Add(page);
            _titleLabel.Text = mainTitle;
            _subTitleLabel.Text = subTitle;
        }

        private static void AddLink(Control page, string text, Action open)
        {
            var link = new LinkLabel { Text = text, AutoSize = true };
            link.LinkClicked += (sender, e) => open();
            page.Controls.Add(link);
        }
    }
}
