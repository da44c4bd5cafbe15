/*
 * Connects the properties a wizard sets to the inherited window: the header panel, the title
 * control and the four buttons, with no logic beyond passing values through. Dialog results are
 * converted both ways between WizardDialogResult and DialogResult. OK and Cancel are kept, and
 * every other value becomes None. ReloadCurrentPage swaps in the control of the page it is given.
 */
using System.Drawing;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    /// <summary>
    /// The Windows Forms window a wizard drives: the wizard shell of <see cref="AbstractWizardWinForm"/>
    /// with the page header, the buttons' state and the current page's control set by the wizard.
    /// </summary>
    public class WizardWinForm<TWizardData> : AbstractWizardWinForm, IWizardWinForm<TWizardData>
        where TWizardData : IWizardData
    {
        private WizardAcceptButton _defaultButton;

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public Icon TitleIcon
        {
            get { return Icon; }
            set
            {
                Icon = value;
                // Without an icon the title bar shows none, instead of the default form icon.
                ShowIcon = value != null;
            }
        }

        public bool ShowHeader
        {
            get { return _titlePanel.Visible; }
            // Hides the whole header panel, not only the title control inside it.
            set { _titlePanel.Visible = value; }
        }

        public string PageTitle
        {
            get { return _titleControl.TitleText; }
            set { _titleControl.TitleText = value; }
        }

        public string PageSubTitle
        {
            get { return _titleControl.SubTitleText; }
            set { _titleControl.SubTitleText = value; }
        }

        public Icon PageIcon
        {
            get { return _titleControl.TitleIcon; }
            set { _titleControl.TitleIcon = value; }
        }

        public bool NextButtonEnabled
        {
            get { return _nextButton.Enabled; }
            set { _nextButton.Enabled = value; }
        }

        public bool CancelButtonEnabled
        {
            get { return _cancelButton.Enabled; }
            set { _cancelButton.Enabled = value; }
        }

        public bool BackButtonEnabled
        {
            get { return _backButton.Enabled; }
            set { _backButton.Enabled = value; }
        }

        public bool FinishButtonEnabled
        {
            get { return _finishButton.Enabled; }
            set { _finishButton.Enabled = value; }
        }

        public string FinishButtonText
        {
            get { return _finishButton.Text; }
            set { _finishButton.Text = value; }
        }

        public WizardAcceptButton DefaultButton
        {
            get { return _defaultButton; }
            set
            {
                _defaultButton = value;
                // With Next or Finish, pressing Enter clicks that button. Any other value sets
                // AcceptButton to null, so Enter clicks no button.
                AcceptButton = value == WizardAcceptButton.Next ? _nextButton
                    : value == WizardAcceptButton.Finish ? _finishButton : null;
            }
        }

        public IWin32Window NativeWindow
        {
            get { return this; }
        }

        public bool IsVisible
        {
            get { return Visible; }
        }

        public void Close(WizardDialogResult result)
        {
            // Converts the result with ToDialogResult, then closes through the Close overload that
            // takes a DialogResult.
            Close(ToDialogResult(result));
        }

        public new WizardDialogResult ShowDialog(IWin32Window owner)
        {
            // Hides Form.ShowDialog. Yes, No, Abort, Retry and Ignore come back as None, as None
            // itself does.
            switch (base.ShowDialog(owner))
            {
                case DialogResult.OK:
                    return WizardDialogResult.OK;
                case DialogResult.Cancel:
                    return WizardDialogResult.Cancel;
                default:
                    return WizardDialogResult.None;
            }
        }

        /// <summary>
        /// Shows the page's control; the page keeps the control it made, so a page shown again
        /// shows the same control.
        /// </summary>
        public void ReloadCurrentPage(IWizardPageReference<TWizardData> wizardPageReference, bool newIstance)
        {
            // The page's control must be a Control, or the cast throws InvalidCastException.
            CurrentPageControl = (Control)wizardPageReference.WizardPage.GetControl();
        }

        private static DialogResult ToDialogResult(WizardDialogResult result)
        {
            // Mirrors the mapping in ShowDialog, so only OK and Cancel survive a round trip; every
            // other value ends as None.
            switch (result)
            {
                case WizardDialogResult.OK:
                    return DialogResult.OK;
                case WizardDialogResult.Cancel:
                    return DialogResult.Cancel;
                default:
                    return DialogResult.None;
            }
        }
    }
}
