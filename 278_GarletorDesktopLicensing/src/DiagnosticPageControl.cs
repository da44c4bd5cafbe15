/*
 * Builds a plain-text diagnostic report of the licensing state and appends it to a read-only
 * results box, which the user can copy to the clipboard. A run collects version numbers, IDs,
 * product info and, when a license is loaded, its status and mode. When no license is loaded it
 * instead tries to obtain one and records whether that worked. Failures are written into the
 * report text rather than thrown, so each run ends with the same footer. Each run adds to earlier
 * output instead of replacing it.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Garletor.DesktopLicensing.Properties;
using Garletor.DesktopLicensing.Core;
using Garletor.DesktopLicensing.Core.Logging;

namespace Garletor.DesktopLicensing
{
    public partial class DiagnosticPageControl : LicensePageControl
    {
      public DiagnosticPageControl()
      {
        InitializeComponent();

        MainTitle = StringResources.Diagnostics_MainTitle;
        SubTitle = StringResources.Diagnostics_SubTitle;
      }

      private void _okCancelButton_Click(object sender, EventArgs e)
      {
        LicenseManagerForm.ShowStatusPage();
      }

      private void _runDiagnosticButton_Click(object sender, EventArgs e)
      {
        RunDiagnostic();
      }

      private void _buttonPasteCode_Click(object sender, EventArgs e)
      {
        // Copies the whole results text, including earlier runs, to the clipboard.
        ClipboardAccess.SetClipboardText(_resultsTextBox.Text);
      }

      public void RunDiagnostic()
      {
        var results = new StringBuilder();
        // The header ends with two newlines, leaving a blank line before the first entry; each
        // entry line has a space before its newline.
        results.AppendFormat("Running Licensing Diagnostics - {0} {1}{1}", DateTime.Now.ToString(), Environment.NewLine);

        try
        {
          var dllVersion = LicenseManager.CurrentProduct.ReturnDLLVersion();
          var serviceVersion = LicenseManager.CurrentProduct.ReturnServiceVersion();

          results.AppendFormat("Computer ID: {0} {1}", LicenseManager.CurrentProduct.GetComputerID(), Environment.NewLine);
          results.AppendFormat("Installation ID: {0} {1}", LicenseManager.CurrentProduct.GetInstallationID(), Environment.NewLine);
          // A version of 0 is shown as "[N/A]"; any other value is reformatted digit by digit.
          results.AppendFormat("Service Version: {0} {1}", (serviceVersion == 0) ? "[N/A]" : ReformatVersionNumber(serviceVersion.ToString()), Environment.NewLine);
          results.AppendFormat("FileCheck DLL Version: {0} {1}", (dllVersion == 0) ? "[N/A]" : ReformatVersionNumber(dllVersion.ToString()), Environment.NewLine);
          results.AppendFormat("Uses Cert: {0} {1}", LicenseManager.CurrentProduct.UsesLicenseCertificate, Environment.NewLine);

          // The server line appears only when a license server is in use.
          if (LicenseManager.UseLicenseServer)
          {
            results.AppendFormat("Using License Server: {0} {1}", LicenseManager.CurrentLicenseServer, Environment.NewLine);
          }

          results.AppendFormat("Product Info: ID: {0}, CN: {1}, X:{2}, Y:{3}, Z:{4} {5}",
            LicenseManager.CurrentProduct.ProductInfo.ProductId,
            LicenseManager.CurrentProduct.ProductInfo.CustomerNumber,
            LicenseManager.CurrentProduct.ProductInfo.X,
            LicenseManager.CurrentProduct.ProductInfo.Y,
            LicenseManager.CurrentProduct.ProductInfo.Z,
               Environment.NewLine);

          // With a loaded license its details are reported; otherwise the cache is cleared and a
          // fresh license is requested.
          if (LicenseManager.CurrentLicense != null)
          {
            // Get License Authorize
            results.AppendFormat("License Status: {0} {1}", LicenseManager.CurrentLicense.Authorize(), Environment.NewLine);

            // Get License Type
            results.AppendFormat("License Mode: {0} {1}", LicenseManager.CurrentLicense.Mode, Environment.NewLine);
            results.AppendFormat("License Mode Details: {0} {1}", LicenseManager.CurrentLicense.ModeDetails, Environment.NewLine);

            // Get Licensing Host Name
            if (!string.IsNullOrEmpty(LicenseManager.CurrentLicense.GetHostName()))
            {
              results.AppendFormat("Activation Server: {0} {1}", LicenseManager.CurrentLicense.GetHostName(), Environment.NewLine);
            }

            // Get Expiration Date
            try
            {
              // Called in its own try so that a failure here drops only this line and keeps the
              // rest of the report.
              var expirationDate = LicenseManager.CurrentLicense.GetDemoExpirationDate();
              results.AppendFormat("License Mode Details: {0} {1}", expirationDate.ToLongDateString(), Environment.NewLine);
            }
            catch (Exception)
            {
              // expected exception
            }
          }
          else
          {
            // Try to obtain a license
            try
            {
              results.AppendFormat("{0}Attempting to obtain a license... ", Environment.NewLine);
              LicenseManagerForm.LicenseManager.ClearCachedLicense();
              LicenseManagerForm.LicenseManager.GetLicense();
              results.AppendFormat("Success! ");
            }
            catch (Exception lmEx)
            {
              // Only the exception message is recorded here, while the outer catch records the
              // full exception text.
              results.AppendFormat("Failed: {0}", lmEx.Message);
            }
          }
        }
        catch (Exception ex)
        {
          results.AppendFormat("Exception occured running diagnostic - {0}", ex);
        }
        results.AppendFormat("{0}End ---------------------------------------- {0}{0}", Environment.NewLine);

        // Appending keeps the output of earlier runs, and moving the caret to the end before
        // ScrollToCaret shows the newest report.
        _resultsTextBox.Text += results.ToString();
        _resultsTextBox.SelectionStart = _resultsTextBox.Text.Length;
        _resultsTextBox.ScrollToCaret();
      }

      private string ReformatVersionNumber(string parmInput)
      {
        string output = "";
        for (var i = 0; i < parmInput.Length; i++)
        {
          if (output != "")
          {
            output += ".";
          }
          output += parmInput.Substring(i, 1);
        }
        return output;
      }
    }
}
