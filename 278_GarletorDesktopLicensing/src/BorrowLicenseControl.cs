/*
 * Hosts the license-borrowing page. It shows the license server and a request number the user can
 * copy out, takes a typed or pasted approval number, and checks that number before passing it to
 * the current product to borrow a seat. RefreshDisplay resets the page each time it is shown. The
 * action button, the Enter key and the validation path all lead into BorrowLicense. On success it
 * fetches the license and returns to the status page; failures are logged and shown without
 * leaving the page.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Garletor.Core.FileCheck;
using Garletor.DesktopLicensing.Core;
using Garletor.DesktopLicensing.Core.Logging;

namespace Garletor.DesktopLicensing
{
  public partial class BorrowLicenseControl : LicensePageControl
  {
    public BorrowLicenseControl()
    {
      InitializeComponent();

      MainTitle = StringResources.BorrowLicenseControl_Title;
      SubTitle = StringResources.BorrowLicenseControl_SubTitle;
    }

    public override void RefreshDisplay()
    {
      base.RefreshDisplay();

      // The request number comes from the current product, so it stays the same across refreshes
      // for the same product.
      _licenseServerNameTextBox.Text = LicenseManager.CurrentLicenseServer;
      _requestCodeTextBox.Text = LicenseManager.CurrentProduct.DisplayBorrowingRequestNumber();

      _approvalCodeTextBox.Focus();
      // Setting Text to empty fires TextChanged only when the box held text, so the explicit
      // disable below covers the case where it was already empty.
      _approvalCodeTextBox.Text = string.Empty;
      _actionButton.Enabled = false;
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // Process select all.
      if (keyData == (Keys.Control | Keys.A))
      {
        // Ctrl+A is handled only in the two text boxes; in any other control it falls through to
        // the base handling.
        if (ActiveControl == _requestCodeTextBox)
        {
          _requestCodeTextBox.SelectAll();
          return true;
        }
        if (ActiveControl == _approvalCodeTextBox)
        {
          _approvalCodeTextBox.SelectAll();
          return true;
        }
      }
      // Process Escape.
      if (keyData == Keys.Escape)
      {
        Cancel();
        return true;
      }
      // Process Enter.
      if (ActiveControl == _approvalCodeTextBox && keyData == Keys.Return)
      {
        BorrowLicense();
        return true;
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>
    /// Returns false on empty input or a wrong format; with displayErrorMessages false it just
    /// reports validity without showing a message.
    /// </summary>
    private bool ValidApprovalNumber(bool displayErrorMessages)
    {
      var approvalNumber = _approvalCodeTextBox.Text;
      if (approvalNumber.Length <= 0)
      {
        if (displayErrorMessages)
        {
          Helpers.ShowError(this, StringResources.BorrowLicenseControl_Error_EnterValidApprovalNumber);
        }
        return false;
      }
      // The number must be exactly three groups of five digits joined by hyphens:
      // "12345-67890-12345" passes, but "12345 67890 12345" or a trailing space fails.
      if (!Regex.IsMatch(approvalNumber, "^\\d{5}-\\d{5}-\\d{5}$"))
      {
        if (displayErrorMessages)
        {
          Helpers.ShowError(this, StringResources.BorrowLicenseControl_Error_InvalidFormatApprovalNumber);
        }
        return false;
      }
      return true;
    }

    private void _cancelButton_Click(object sender, EventArgs e)
    {
      Cancel();
    }

    private void Cancel()
    {
      LicenseManagerForm.ShowStatusPage();
    }

    private void _helpButton_Click(object sender, EventArgs e)
    {
      LicenseManager.ShowContextHelp(LicensingHelpIDs.BorrowLicense);
    }

    private void _actionButton_Click(object sender, EventArgs e)
    {
      BorrowLicense();
    }

    private void BorrowLicense()
    {
      // An empty box returns silently, so Enter on an empty field shows no error.
      if (string.IsNullOrEmpty(_approvalCodeTextBox.Text))
      {
        return;
      }
      if (!ValidApprovalNumber(true))
      {
        return;
      }

      try
      {
        // Disabling the button prevents a second click while the borrow call runs; the finally
        // block re-enables it on every outcome.
        _actionButton.Enabled = false;
        LicenseManager.ClearCachedLicense();
        LicenseManager.CurrentProduct.BorrowLicenseSeat(_approvalCodeTextBox.Text);
        // Borrowing has accepted the approval code so clear the offline deactivation code.
        LicenseManager.RegistryAccess.ClearDeactivationCode();

        Helpers.ShowInformation(this, StringResources.DesktopLicensing_BorrowLicense_Successful, StringResources.DesktopLicensing_BorrowLicense_MessageBox_Title);

        // Get the license as switching to the status page may need it.
        LicenseManager.IsLicenseActivated = true;
        LicenseManager.GetLicense();
        LicenseManagerForm.ShowStatusPage();
      }
      catch (FileCheckException fcEx)
      {
        DefaultLog.Error("BorrowLicense", fcEx);

        // Trying to borrow from a server that does not recognize the code.
        if ((int)fcEx.CheckCode == -3)
        {
          var errorMessage = StringResources.BorrowLicenseControl_Error_UnrecognizedApprovalNumber;
          // Keeps the localized message and appends the exception text from its first newline
          // onward, e.g. "Line1\nDetail" adds "\nDetail".
          if (fcEx.Message.Contains("\n"))
          {
            errorMessage += fcEx.Message.Substring(fcEx.Message.IndexOf('\n'));
          }
          Helpers.ShowError(this, errorMessage);
        }
        else
        {
          Helpers.ShowException(this, fcEx);
        }
      }
      catch (Exception ex)
      {
        DefaultLog.Error("BorrowLicense", ex);
        Helpers.ShowException(this, ex);
      }
      finally
      {
        _actionButton.Enabled = true;
      }
    }

    private void _approvalNumberTextBox_TextChanged(object sender, EventArgs e)
    {
      // Any non-empty text enables the button; the format is only checked when borrowing.
      if (_approvalCodeTextBox.Text.Length > 0)
      {
        _actionButton.Enabled = true;
      }
      else
      {
        _actionButton.Enabled = false;
      }
    }

    private void _pasteApprovalNumberButton_Click(object sender, EventArgs e)
    {
      // Pasted clipboard text is cut to the box's MaxLength; assigning Text fires TextChanged,
      // which updates the button state.
      _approvalCodeTextBox.Text = Helpers.TrimPasteStringToMaxLength(
        ClipboardAccess.GetClipboardText(), _approvalCodeTextBox.MaxLength);
      _approvalCodeTextBox.Focus();
    }

    private void _copyRequestNumber_Click(object sender, EventArgs e)
    {
      // An empty request number leaves the clipboard unchanged.
      if (!string.IsNullOrEmpty(_requestCodeTextBox.Text))
      {
        ClipboardAccess.SetClipboardText(_requestCodeTextBox.Text);
      }
    }
  }
}
