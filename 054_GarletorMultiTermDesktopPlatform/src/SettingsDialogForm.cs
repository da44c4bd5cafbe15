/*
 * Hosts a settings page area with a bottom row of reset, file-preview and OK/Cancel/Help controls,
 * and turns what happens in them into events for its owner. Page-change events from the embedded
 * SettingsUIControl are relayed with the same arguments, so a Changing subscriber can veto through
 * the ref cancel flag. OK raises Confirming and then, only if no subscriber cancels, Confirmed;
 * Cancel and reset raise their own events. Help uses the Host's active page, so Host must be set
 * before help is requested. Preview and browse work goes to FilePreiviewSupport, while the preview
 * text box keeps the full path in its Tag and shows only the file name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Settings;
using IO = System.IO;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    class SettingsDialogForm : Form, ISettingsDialogForm
    {    
        #region Constructor: SettingsDialogForm()

        public SettingsDialogForm()
        {
            InitializeComponent();

            // Raised for F1; the handler shows help for the host's active page.
            HelpRequested += SettingsDialogForm_HelpRequested;

            Icon = StudioPlatform.Studio.ApplicationIcon;

            // Hooked after InitializeComponent, so the inner control already exists.
            _settingsUIControl.ActiveSettingsPageChanged += _settingsUIControl_ActiveSettingsPageChanged;
            _settingsUIControl.ActiveSettingsPageChanging += _settingsUIControl_ActiveSettingsPageChanging;       
        }

        /// <summary>
        /// Passing cancel by ref lets a subscriber's veto flow back to SettingsUIControl; with no
        /// subscribers, the flag is left unchanged.
        /// </summary>
        void _settingsUIControl_ActiveSettingsPageChanging(ISettingsPageReference settingsPageReference, ref bool cancel)
        {
            if (ActiveSettingsPageChanging != null)
            {
                ActiveSettingsPageChanging(settingsPageReference, ref cancel);
            }
        }

        void _settingsUIControl_ActiveSettingsPageChanged(ISettingsPageReference settingsPageReference)
        {
            if (ActiveSettingsPageChanged != null)
            {
                ActiveSettingsPageChanged(settingsPageReference);
            }
        }

        #endregion

        #region ISettingsDialogForm Members

        #region Public: Get/Set Host

        private ISettingsDialog _settingsDialog;

        /// <summary>
        /// Setting it also hands the same host to the settings control, so both work on one dialog
        /// object.
        /// </summary>
        public ISettingsDialog Host
        {
            get { return _settingsDialog; }
            set 
            {
                _settingsDialog = value;
                _settingsUIControl.Host = _settingsDialog;
            }
        }

        #endregion

        #region Public: Title

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        #endregion
     
        #region Public: Get/Set EnableResetToDefaults

        /// <summary>
        /// Disabling also hides the button; the getter reads only Enabled.
        /// </summary>
        public bool EnableResetToDefaults
        {
            get { return _resetToDefaultsButton.Enabled; }

            set
            {
                _resetToDefaultsButton.Enabled = value;
                _resetToDefaultsButton.Visible = value;
            }
        }

        #endregion

        #region Public: Get/Set EnableFileTypePreview

        /// <summary>
        /// All four preview controls are switched together, but the getter reads only the browse
        /// button.
        /// </summary>
        public bool EnableFileTypePreview
        {
            get { return _buttonBrowsePreviewFile.Enabled; }

            set
            {
                _buttonPreview.Enabled = value;
                _labelPreviewFile.Enabled = value;
                _textBoxPreviewFile.Enabled = value;
                _buttonBrowsePreviewFile.Enabled = value;

                _buttonPreview.Visible = value;
                _labelPreviewFile.Visible = value;
                _textBoxPreviewFile.Visible = value;
                _buttonBrowsePreviewFile.Visible = value;
            }
        }

        #endregion

        #region Public: Get/Set FilePreiviewSupport

        /// <summary>
        /// While this is null, the preview and browse handlers do nothing.
        /// </summary>
        public ISupportFilePreview FilePreiviewSupport
        {
            get;
            set;
        }

        #endregion

        #region + UpdateActiveSettingsPane

        public void UpdateActiveSettingsPage()
        {
            _settingsUIControl.UpdateActiveSettingsPage();
        }

        #endregion

        #region ~ IsVisible

        public bool IsVisible
        {
            get { return Visible; }
        }

        #endregion

        #region ~ NativeWindow

        public IWin32Window NativeWindow
        {
            get { return this; }
        }

        #endregion

        #region + ResetToDefaults event

        public event EventHandler ResetToDefaults;

        #endregion

        #region + ActiveSettingsPageChanging event

        public event SettingsPageReferenceCancelEventHandler ActiveSettingsPageChanging;

        #endregion

        #region + ActiveSettingsPageChanged event

        public event SettingsPageReferenceEventHandler ActiveSettingsPageChanged;

        #endregion

        #region + Confirming event

        public event CancelEventHandler Confirming;

        #endregion

        #region + Confirmed event

        public event EventHandler Confirmed;

        #endregion

        #region + Cancel event

        public event EventHandler Cancel;

        #endregion

        #region + BeforePreview event

        public event EventHandler BeforePreview;

        #endregion

        #region IAbstractSettingsHostUI

        #region IAbstractSettingsHostUI members

        /// <summary>
        /// The setter casts, so a host that is not an ISettingsDialog throws InvalidCastException;
        /// null passes through.
        /// </summary>
        IAbstractSettingsHost IAbstractSettingsHostUI.Host
        {
            get { return _settingsDialog; }
            set { Host = (ISettingsDialog)value; }
        }

        #endregion
        #endregion

        #region IDialog

        DialogResult IDialog.ShowDialog(IWin32Window owner)
        {
            return ShowDialog(owner);
        }

        #region Size (IDialog member)

        System.Drawing.Size IDialog.Size
        {
            get { return Size; }
            set { Size = value; }
        }

        #endregion

        #region FormBorderStyle (IDialog member)

        System.Windows.Forms.FormBorderStyle IDialog.FormBorderStyle
        {
            get { return FormBorderStyle; }
            set { FormBorderStyle = value; }
        }

        #endregion

        #endregion

        #region Completed: Context help

        /// <summary>
        /// Needs a non-null page; its HelpTopic goes to the global help service unchanged.
        /// </summary>
        private void OnHelp(ISettingsPageReference settingPageReference)
        {
            GlobalServices.HelpService.ShowContextHelp(settingPageReference.HelpTopic);
        }

        #endregion

        #endregion

        #region * Override OnFormClosing

        /// <summary>
        /// Runs after base has raised FormClosing; any open preview window is closed and its
        /// reference cleared.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            if (FilePreiviewSupport != null && FilePreiviewSupport.PreviewWindow != null)
            {
                FilePreiviewSupport.PreviewWindow.Close();
                FilePreiviewSupport.PreviewWindow = null;
            }
        }

        #endregion

        #region Event Handling

        #region _settingsUIControl_SizeChanged

        /// <summary>
        /// Resets the width of the first column of the button row whenever the settings pane
        /// changes its size.
        /// </summary>
        void _settingsUIControl_SizeChanged(object sender, EventArgs e)
        {
            // Matches the absolute width given to column 0 in InitializeComponent, so the reset
            // button's column stays at that width as the pane resizes.
            int controlStart = 240;           
            _tableLayoutPanel.ColumnStyles[0].Width = controlStart;
            _tableLayoutPanel.Invalidate();
        }

        #endregion

        #region _buttonPanel_ButtonClicked

        /// <summary>
        /// Dispatches on the button type; any other type is ignored.
        /// </summary>
        private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
        {
            if (buttonType == Buttons.OK)
            {
                if (Confirming != null)
                {
                    // New arguments start with Cancel false, so only a subscriber can stop the
                    // confirmation.
                    CancelEventArgs cancelEventArgs = new CancelEventArgs();
                    Confirming(this, cancelEventArgs);
                    if (cancelEventArgs.Cancel)
                    {
                        // Clearing DialogResult keeps the dialog open, and Confirmed is not
                        // raised.
                        DialogResult = DialogResult.None;
                        return;
                    }
                }

                if (Confirmed != null)
                {
                    Confirmed(this, EventArgs.Empty);
                }
            }
            else if (buttonType == Buttons.Cancel)
            {
                if (Cancel != null)
                {
                    Cancel(this, EventArgs.Empty);
                }
            }
            else if (buttonType == Buttons.Help)
            {
                // Uses the host's active page, so Host must be set.
                OnHelp(_settingsDialog.ActiveSettingsPage);
            }
        }

        #endregion

        #region _resetToDefaultsButton_Click

        /// <summary>
        /// Only raises the event; resetting the values is left to subscribers.
        /// </summary>
        private void _resetToDefaultsButton_Click(object sender, EventArgs e)
        {
            if (ResetToDefaults != null)
            {
                ResetToDefaults(this, EventArgs.Empty);
            }
        }

        #endregion

        #region SettingsDialogForm_HelpRequested

        /// <summary>
        /// Handled is set only when the page has a help topic, so other requests fall through to
        /// default handling.
        /// </summary>
        private void SettingsDialogForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            OnHelp(_settingsDialog.ActiveSettingsPage);

            if (_settingsDialog.ActiveSettingsPage.HelpTopic != null)
            {
                hlpevent.Handled = true;
            }
        }

        #endregion

        #region _buttonPreview_Click

        /// <summary>
        /// BeforePreview is raised, with the button as sender, before DoPreview receives the text
        /// box.
        /// </summary>
        private void _buttonPreview_Click(object sender, EventArgs e)
        {
            if (FilePreiviewSupport != null)
            {
                if (BeforePreview != null)
                {
                    BeforePreview(sender, EventArgs.Empty);
                }

                FilePreiviewSupport.DoPreview(_textBoxPreviewFile);
            }
        }
        #endregion

        #region _buttonBrowsePreviewFile_Click

        /// <summary>
        /// The support object receives the text box itself, so it may change its Text or Tag.
        /// </summary>
        private void _buttonBrowsePreviewFile_Click(object sender, EventArgs e)
        {
            if (FilePreiviewSupport != null)
            {
                FilePreiviewSupport.SetFileToPreivew(_textBoxPreviewFile);
            }
        }
        #endregion

        #region _textBoxPreviewFile_Leave

        /// <summary>
        /// Keeps the full path in Tag and only the file name in Text. Example: leaving with an
        /// existing "C:\in\a.xml" stores that path in Tag and shows "a.xml". Leaving again with
        /// "a.xml" matches the stored name case-insensitively and changes nothing. A new existing
        /// path replaces both values, while changed text that is not an existing file clears Tag
        /// but keeps the text.
        /// </summary>
        private void _textBoxPreviewFile_Leave(object sender, EventArgs e)
        {
            // Blank or whitespace text drops any stored path.
            if (string.IsNullOrWhiteSpace(_textBoxPreviewFile.Text))
            {
                _textBoxPreviewFile.Tag = null;
                return;
            }

            string storedFileName = _textBoxPreviewFile.Tag as string;

            // With no stored path, text that is not an existing file is left as typed, and Tag
            // stays empty.
            if (string.IsNullOrEmpty(storedFileName))
            {
                if (IO.File.Exists(_textBoxPreviewFile.Text))
                {
                    _textBoxPreviewFile.Tag = _textBoxPreviewFile.Text;
                    _textBoxPreviewFile.Text = IO.Path.GetFileName(_textBoxPreviewFile.Text);
                }
            }
            else if (string.Compare(_textBoxPreviewFile.Text, IO.Path.GetFileName(storedFileName), StringComparison.InvariantCultureIgnoreCase) != 0)
            {
                if (IO.File.Exists(_textBoxPreviewFile.Text))
                {
                    _textBoxPreviewFile.Tag = _textBoxPreviewFile.Text;
                    _textBoxPreviewFile.Text = IO.Path.GetFileName(_textBoxPreviewFile.Text);
                }
                else
                {
                    _textBoxPreviewFile.Tag = null;
                }
            }
        }
        #endregion

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private Common.ButtonPanel _buttonPanel;
        private System.Windows.Forms.Panel _contentPanel;
        private System.Windows.Forms.Button _resetToDefaultsButton;
        /// <summary>
        /// Sits inside _contentPanel; its SizeChanged handler resets column 0 of the button row.
        /// </summary>
        private SettingsUIControl _settingsUIControl;
        /// <summary>
        /// Button row layout: the reset button is in column 0, the preview label, text box, browse
        /// and preview buttons are in columns 1 to 4, and the button panel is in column 5.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Button _buttonPreview;
        private System.Windows.Forms.Label _labelPreviewFile;
        private System.Windows.Forms.TextBox _textBoxPreviewFile;
        private System.Windows.Forms.Button _buttonBrowsePreviewFile;

        /// <summary>
        /// CausesValidation is false on the reset button and the button panel, so clicking them
        /// does not first validate the focused control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsDialogForm));
            this._contentPanel = new System.Windows.Forms.Panel();
            this._settingsUIControl = new Garletor.MultiTerm.Desktop.Platform.WinForms.SettingsUIControl();
            this._resetToDefaultsButton = new System.Windows.Forms.Button();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._buttonPreview = new System.Windows.Forms.Button();
            this._labelPreviewFile = new System.Windows.Forms.Label();
            this._textBoxPreviewFile = new System.Windows.Forms.TextBox();
            this._buttonBrowsePreviewFile = new System.Windows.Forms.Button();
            this._buttonPanel = new Garletor.MultiTerm.Desktop.Common.ButtonPanel();
            this._contentPanel.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _contentPanel
            // 
            this._contentPanel.Controls.Add(this._settingsUIControl);
            resources.ApplyResources(this._contentPanel, "_contentPanel");
            this._contentPanel.Name = "_contentPanel";
            // 
            // _settingsUIControl
            // 
            resources.ApplyResources(this._settingsUIControl, "_settingsUIControl");
            this._settingsUIControl.Name = "_settingsUIControl";
            this._settingsUIControl.SizeChanged += new System.EventHandler(this._settingsUIControl_SizeChanged);
            // 
            // _resetToDefaultsButton
            // 
            resources.ApplyResources(this._resetToDefaultsButton, "_resetToDefaultsButton");
            this._resetToDefaultsButton.CausesValidation = false;
            this._resetToDefaultsButton.Name = "_resetToDefaultsButton";
            this._resetToDefaultsButton.UseVisualStyleBackColor = true;
            this._resetToDefaultsButton.Click += new System.EventHandler(this._resetToDefaultsButton_Click);
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            // The first column's style is set here: Mono takes no table layout settings from resources.
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this._tableLayoutPanel.Controls.Add(this._resetToDefaultsButton, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._buttonPreview, 4, 0);
            this._tableLayoutPanel.Controls.Add(this._labelPreviewFile, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._textBoxPreviewFile, 2, 0);
            this._tableLayoutPanel.Controls.Add(this._buttonBrowsePreviewFile, 3, 0);
            this._tableLayoutPanel.Controls.Add(this._buttonPanel, 5, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _buttonPreview
            // 
            resources.ApplyResources(this._buttonPreview, "_buttonPreview");
            this._buttonPreview.Name = "_buttonPreview";
            this._buttonPreview.UseVisualStyleBackColor = true;
            this._buttonPreview.Click += new System.EventHandler(this._buttonPreview_Click);
            // 
            // _labelPreviewFile
            // 
            resources.ApplyResources(this._labelPreviewFile, "_labelPreviewFile");
            this._labelPreviewFile.Name = "_labelPreviewFile";
            // 
            // _textBoxPreviewFile
            // 
            resources.ApplyResources(this._textBoxPreviewFile, "_textBoxPreviewFile");
            this._textBoxPreviewFile.Name = "_textBoxPreviewFile";
            this._textBoxPreviewFile.Leave += new System.EventHandler(this._textBoxPreviewFile_Leave);
            // 
            // _buttonBrowsePreviewFile
            // 
            resources.ApplyResources(this._buttonBrowsePreviewFile, "_buttonBrowsePreviewFile");
            this._buttonBrowsePreviewFile.Name = "_buttonBrowsePreviewFile";
            this._buttonBrowsePreviewFile.UseVisualStyleBackColor = true;
            this._buttonBrowsePreviewFile.Click += new System.EventHandler(this._buttonBrowsePreviewFile_Click);
            // 
            // _buttonPanel
            // 
            resources.ApplyResources(this._buttonPanel, "_buttonPanel");
            this._buttonPanel.ButtonHeight = 23;
            this._buttonPanel.ButtonMargin = 8;
            this._buttonPanel.ButtonRightMargin = 8;
            this._buttonPanel.ButtonTopMargin = 8;
            this._buttonPanel.ButtonWidth = 75;
            this._buttonPanel.CausesValidation = false;
            this._buttonPanel.Name = "_buttonPanel";
            this._buttonPanel.ButtonClicked += new Garletor.MultiTerm.Desktop.Common.ButtonClickEventHandler(this._buttonPanel_ButtonClicked);
            // 
            // SettingsDialogForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._contentPanel);
            this.Controls.Add(this._tableLayoutPanel);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(30)))), ((int)(((byte)(44)))));
            this.Name = "SettingsDialogForm";
            this.ShowIcon = false;
            this._contentPanel.ResumeLayout(false);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
