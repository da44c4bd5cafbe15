/*
 * Page control where the user enters or reviews a first name, last name and email that are bound
 * to a UserData object. The constructor hides every input. InitialiseData reveals the fields once
 * data arrives and marshals itself onto the UI thread. The WizardData.CreateMode of the owning
 * page decides between editable fields with a terms checkbox and read-only fields with change,
 * resend and test links. ValidateInput checks the fields in order and flags the first failure with
 * the ErrorProvider.
 */
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity.Wizard
{
    public partial class UserDetailsWizardPageControl : UserControl
    {
        /// <summary>
        /// The owning page, whose WizardData.CreateMode drives which controls are editable and
        /// visible.
        /// </summary>
        private readonly UserDetailsWizardPage _wizardPage;
        /// <summary>
        /// Set only by InitialiseData. The change-details link becomes visible only through
        /// EnableControls after that call, so this is set before the link's handler can use it.
        /// </summary>
        private UserData _userData;
        
        public UserDetailsWizardPageControl(UserDetailsWizardPage wizardPage)
        {
            InitializeComponent();
            _wizardPage = wizardPage;
            // Only the wait panel starts visible; InitialiseData hides it and shows the fields
            // once the user data is ready.
            textBox_FirstName.Visible = textBox_LastName.Visible = label_FirstName.Visible = label_LastName.Visible = textBox_EmailAddress.Visible = label_EmailAddress.Visible = label_TimeZone.Visible = comboBox1.Visible = linkLabel_ChangeDetails.Visible = linkLabel_ResendEmail.Visible = linkLabel_TestConnection.Visible = false;
            checkBox1.Visible = linkLabel_ReadTandCs.Visible = false;
        }

        public void InitialiseData(UserData userData)
        {
            // May be called from a worker thread. BeginInvoke queues this same method on the UI
            // thread and returns without waiting for it.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => InitialiseData(userData)));
                return;
            }

            _userData = userData;            
            tableLayoutPanel3.Visible = false;
            // The time zone label and combo box are not made visible here, so they stay hidden.
            textBox_FirstName.Visible = label_FirstName.Visible = textBox_LastName.Visible = label_LastName.Visible = textBox_EmailAddress.Visible = label_EmailAddress.Visible = true;
            UpdateBindings(userData);

            EnableControls();
            textBox_FirstName.Select();
        }

        private void UpdateBindings(UserData data)
        {
            // Clearing first matters because WinForms throws if the same Text property is bound
            // twice, which would happen when this runs again after the switch to create mode.
            textBox_FirstName.DataBindings.Clear();
            textBox_FirstName.DataBindings.Add("Text", data, "FirstName");

            textBox_LastName.DataBindings.Clear();
            textBox_LastName.DataBindings.Add("Text", data, "LastName");

            textBox_EmailAddress.DataBindings.Clear();
            textBox_EmailAddress.DataBindings.Add("Text", data, "Email");

            EnableControls();
            textBox_FirstName.Select();
        }

        private void EnableControls()
        {
            // In create mode the fields are editable and the terms checkbox and link are shown.
            // Otherwise the fields are read-only and the account links are shown instead.
            textBox_FirstName.ReadOnly = textBox_LastName.ReadOnly = textBox_EmailAddress.ReadOnly = !_wizardPage.WizardData.CreateMode;
            comboBox1.Enabled = _wizardPage.WizardData.CreateMode;
            linkLabel_ChangeDetails.Visible = linkLabel_ResendEmail.Visible = linkLabel_TestConnection.Visible = !_wizardPage.WizardData.CreateMode;
            checkBox1.Visible = _wizardPage.WizardData.CreateMode;
            linkLabel_ReadTandCs.Visible = _wizardPage.WizardData.CreateMode;
        }

        /// <summary>
        /// Stops at the first failing check, so only one error icon shows at a time. Returns true
        /// only when the names are non-empty, the email matches and the terms box is ticked.
        /// </summary>
        public bool ValidateInput()
        {
            if (textBox_FirstName.Text.Length <= 0)
            {
                ShowError(textBox_FirstName, StringResources.GWCommunityUserDetailsWizardPageControl_ValidateFirstName);
                return false;                
            }
            if (textBox_LastName.Text.Length <= 0)
            {
                ShowError(textBox_LastName, StringResources.GWCommunityUserDetailsWizardPageControl_ValidateLastName);
                return false;
            }
            // Requires exactly one @ with at least one other character on each side: "a@b" passes,
            // while "a@@b" and "@b" fail.
            Regex emailRegEx = new Regex(@"^[^@]+@[^@]+$");
            if (textBox_EmailAddress.Text.Length <= 0 || !emailRegEx.IsMatch(textBox_EmailAddress.Text))
            {
                ShowError(textBox_EmailAddress, StringResources.GWCommunityUserDetailsWizardPageControl_ValidateEmail);
                return false;
            }

            if (!checkBox1.Checked)
            {
                ShowError(checkBox1, StringResources.GWCommunityUserDetailsWizardPageControl_ValidateTandC);
                return false;
            }

            return true;
        }

        public void ShowError(Control control, string ErrorMessage)
        {
            // Clearing first removes any earlier icon, so only the newest error is shown.
            errorProvider1.Clear();
            errorProvider1.SetError(control, ErrorMessage);
        }

        private void linkLabel_ReadTandCs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _wizardPage.ShowTandCs();
        }

        private void linkLabel_ChangeDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // On Yes, CreateMode is set before the event fires so listeners see the new mode. The
            // data is cleared before rebinding, because UserData raises no change notifications
            // and the fresh bindings are what empty the text boxes.
            if (Garletor.Desktop.Platform.Services.GlobalServices.MessageService.AskYesNoQuestion(StringResources.GWCommunityUserDetailsWizardPage_ConfirmCreate, StringResources.GWCommunityUserDetailsWizardPage_ConfirmCreateTitle) == Garletor.Platform.Interfaces.UI.Buttons.Yes)
            {
                _wizardPage.WizardData.CreateMode = true;
                _wizardPage.WizardData.ChangeToCreateMode();
                _userData.ClearData();
                _wizardPage.CanCancel = true;
                _wizardPage.Wizard.UpdateButtons();
                UpdateBindings(_userData);
                EnableControls();
            }
        }

        private void linkLabel_ResendEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _wizardPage.WizardData.RestApi.ResendEmail();
            // The address in the message comes from RestApi.Settings, not from the text box.
            Garletor.Desktop.Platform.Services.GlobalServices.MessageService.ShowInformation(string.Format(StringResources.ResentEmail, _wizardPage.WizardData.RestApi.Settings.UserEmailAddress), StringResources.ResendEmailMsgBoxTitle);
        }

        private void linkLabel_TestConnection_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Utils.TestConnection returns the text shown to the user as is.
            string result = Utils.TestConnection(_wizardPage.WizardData.RestApi, _wizardPage.WizardData.BeGlobalSettings.UserId);
            Garletor.Desktop.Platform.Services.GlobalServices.MessageService.ShowInformation(result, StringResources.TestConnectionMsgBoxTitle);
        }
    }
}
