/*
 * Wraps a SettingsUIControl in a dialog with a button panel, a reset-to-defaults button and an
 * optional file preview row, and passes the control's page events straight out through its own
 * events. Host must be set before help is requested, since both help paths read the active page
 * from it. Pressing OK raises Confirming, and a subscriber that cancels keeps the dialog open. The
 * preview row hands the text box to FilePreiviewSupport, which the form also uses to close any
 * open preview window when it closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Properties;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Platform.Interfaces.UI;
using Garletor.Desktop.Platform.InternalUI;

namespace Garletor.Platform.UI
{
	internal class SettingsDialogForm : Form, ISettingsDialogForm
	{
		private ISettingsDialog _settingsDialog;
		
		public SettingsDialogForm()
		{
			InitializeComponent();
			HelpRequested += SettingsDialogForm_HelpRequested;
			Icon = StudioIconSelector.GetApplicationIcon();
			_settingsUIControl.ActiveSettingsPageChanged += _settingsUIControl_ActiveSettingsPageChanged;
			_settingsUIControl.ActiveSettingsPageChanging += _settingsUIControl_ActiveSettingsPageChanging;
		}

		/// <summary>
		/// The cancel flag is passed by reference, so a subscriber that sets it stops the control
		/// from switching pages.
		/// </summary>
		private void _settingsUIControl_ActiveSettingsPageChanging(ISettingsPageReference settingsPageReference, ref bool cancel)
		{
			ActiveSettingsPageChanging?.Invoke(settingsPageReference, ref cancel);
		}

		private void _settingsUIControl_ActiveSettingsPageChanged(ISettingsPageReference settingsPageReference)
		{
			ActiveSettingsPageChanged?.Invoke(settingsPageReference);
		}

		#region ISettingsDialogForm Members

		public event EventHandler ResetToDefaults;
		public event SettingsPageReferenceCancelEventHandler ActiveSettingsPageChanging;
		public event SettingsPageReferenceEventHandler ActiveSettingsPageChanged;
		public event CancelEventHandler Confirming;
		public event EventHandler BeforePreview;

		/// <summary>
		/// Accesses the settings dialog object that is being shown.
		/// </summary>
		public ISettingsDialog Host
		{
			get
			{
				return _settingsDialog;
			}
			set
			{
				// The setter also pushes the host into the settings control, so assign through
				// this property rather than the field.
				_settingsDialog = value;
				_settingsUIControl.Host = _settingsDialog;
			}
		}

		public string Title
		{
			get
			{
				return Text;
			}
			set
			{
				Text = value;
			}
		}

		IAbstractSettingsHost IAbstractSettingsHostUI.Host
		{
			get
			{
				return _settingsDialog;
			}
			set
			{
				// A host that is not an ISettingsDialog throws InvalidCastException; null passes
				// through.
				Host = (ISettingsDialog)value;
			}
		}

		public bool EnableResetToDefaults
		{
			get
			{
				return _resetToDefaultsButton.Enabled;
			}
			// Hides the button as well as disabling it; the getter reads only Enabled.
			set
			{
				_resetToDefaultsButton.Enabled = value;
				_resetToDefaultsButton.Visible = value;
			}
		}

		public bool EnableFileTypePreview
		{
			get
			{
				return _buttonBrowsePreviewFile.Enabled;
			}
			// Shows or hides the whole preview row together; the getter reports only the browse
			// button's state.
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

		public ISupportFilePreview FilePreiviewSupport { get; set; }

		public void UpdateActiveSettingsPage()
		{
			_settingsUIControl.UpdateActiveSettingsPage();
		}

		public bool IsVisible
		{
			get
			{
				return Visible;
			}
		}

		public IWin32Window NativeWindow => this;

		#endregion

		#region Protected methods

		private void OnHelp(ISettingsPageReference settingPageReference)
		{
			// The page reference must not be null, as its HelpTopic is read directly.
			GlobalServices.HelpService.ShowContextHelp(settingPageReference.HelpTopic);
		}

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

		#region Private event methods

		private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
		{
			// Confirming is raised only for OK and only when there is a subscriber; resetting
			// DialogResult to None keeps the modal dialog open after a cancel.
			if (buttonType == Garletor.Platform.Interfaces.UI.Buttons.OK && Confirming != null)
			{
				var args = new CancelEventArgs(false);
				Confirming(this, args);

				if (args.Cancel)
				{
					DialogResult = DialogResult.None;
				}
			}
			else if (buttonType == Garletor.Platform.Interfaces.UI.Buttons.Help)
			{
				OnHelp(_settingsDialog.ActiveSettingsPage);
			}
		}

		private void _resetToDefaultsButton_Click(object sender, EventArgs e)
		{
			if (ResetToDefaults != null)
			{
				ResetToDefaults(this, EventArgs.Empty);
			}
		}

		private void SettingsDialogForm_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			OnHelp(_settingsDialog.ActiveSettingsPage);

			// The event is marked handled only when a topic exists, so requests for pages without
			// a topic go on to default handling.
			if (_settingsDialog.ActiveSettingsPage.HelpTopic != null)
			{
				hlpevent.Handled = true;
			}
		}

		private void _buttonPreview_Click(object sender, EventArgs e)
		{
			if (FilePreiviewSupport != null)
			{
				// BeforePreview is raised ahead of DoPreview, with the preview button rather than
				// the form as sender.
				BeforePreview?.Invoke(sender, EventArgs.Empty);

				FilePreiviewSupport.DoPreview(_textBoxPreviewFile);
			}
		}

		private void _buttonBrowsePreviewFile_Click(object sender, EventArgs e)
		{
			FilePreiviewSupport?.SetFileToPreivew(_textBoxPreviewFile);
		}

		/// <summary>
		/// The text box shows only a file name while its Tag keeps the full path. Leaving with an
		/// existing path such as C:\docs\a.xml stores it in Tag and shows a.xml. Leaving with text
		/// that matches the stored file name, ignoring case, changes nothing. Any other text stays
		/// as typed and replaces Tag if it names an existing file; otherwise Tag is cleared, and
		/// blank text always clears it.
		/// </summary>
		private void _textBoxPreviewFile_Leave(object sender, EventArgs e)
		{
			if (string.IsNullOrWhiteSpace(_textBoxPreviewFile.Text))
			{
				_textBoxPreviewFile.Tag = null;
				return;
			}

			var previewerSelectedText = _textBoxPreviewFile.Tag as string;
			if (string.IsNullOrEmpty(previewerSelectedText))
			{
				if (System.IO.File.Exists(_textBoxPreviewFile.Text))
				{
					_textBoxPreviewFile.Tag = _textBoxPreviewFile.Text;
					_textBoxPreviewFile.Text = System.IO.Path.GetFileName(_textBoxPreviewFile.Text);
				}
			}
			else if (string.Compare(_textBoxPreviewFile.Text, System.IO.Path.GetFileName(previewerSelectedText),
					StringComparison.InvariantCultureIgnoreCase) != 0)
			{
				if (System.IO.File.Exists(_textBoxPreviewFile.Text))
				{
					_textBoxPreviewFile.Tag = _textBoxPreviewFile.Text;
					_textBoxPreviewFile.Text = System.IO.Path.GetFileName(_textBoxPreviewFile.Text);
				}
				else
				{
					_textBoxPreviewFile.Tag = null;
				}
			}
		}

		private void _settingsUIControl_SizeChanged(object sender, EventArgs e)
		{
			// Pins the first column, which holds the reset button, to 240 each time the settings
			// control resizes.
			_tableLayoutPanel.ColumnStyles[0].Width = 240f;
			_tableLayoutPanel.Invalidate();
		}

		#endregion

		#region IDisposable Members

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Builds the settings control with services taken from GlobalServices and the plugin
		/// manager at construction time, so those must be ready before the form is created. After
		/// the reset button in column zero, the row runs label, text box, browse, preview, then the
		/// button panel.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsDialogForm));
			this._contentPanel = new System.Windows.Forms.Panel();
			this._settingsUIControl = new SettingsUIControl(GlobalServices.MessageService, GlobalServices.ExceptionHandlingService, StudioPluginManager.Resolve<Desktop.Platform.Services.IEventAggregator>());
			this._resetToDefaultsButton = new System.Windows.Forms.Button();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._buttonPreview = new System.Windows.Forms.Button();
			this._labelPreviewFile = new System.Windows.Forms.Label();
			this._textBoxPreviewFile = new System.Windows.Forms.TextBox();
			this._buttonBrowsePreviewFile = new System.Windows.Forms.Button();
            _buttonPanel = new ButtonPanel();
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
			this._tableLayoutPanel.Controls.Add(this._resetToDefaultsButton, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._buttonPreview, 4, 0);
			this._tableLayoutPanel.Controls.Add(this._labelPreviewFile, 1, 0);
			this._tableLayoutPanel.Controls.Add(this._textBoxPreviewFile, 2, 0);
			this._tableLayoutPanel.Controls.Add(this._buttonBrowsePreviewFile, 3, 0);
            this._tableLayoutPanel.Controls.Add(_buttonPanel, 5, 0);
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
			this._buttonPanel.ButtonClicked += _buttonPanel_ButtonClicked;
			// 
			// SettingsDialogForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._contentPanel);
			this.Controls.Add(this._tableLayoutPanel);
			this.ForeColor = System.Drawing.Color.FromArgb(10, 30, 44);
			this.Name = "SettingsDialogForm";
			this.ShowIcon = false;
			this._contentPanel.ResumeLayout(false);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.ComponentModel.IContainer components;
		private ButtonPanel _buttonPanel;
		private System.Windows.Forms.Panel _contentPanel;
		private System.Windows.Forms.Button _resetToDefaultsButton;
		private SettingsUIControl _settingsUIControl;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.Button _buttonPreview;
		private System.Windows.Forms.Label _labelPreviewFile;
		private System.Windows.Forms.TextBox _textBoxPreviewFile;
		private System.Windows.Forms.Button _buttonBrowsePreviewFile;

		#endregion

		#region IWinFormsDialog explicit method implementation

		/// <summary>
		/// These explicit interface members forward to the form's own ShowDialog, Size and
		/// FormBorderStyle.
		/// </summary>
		DialogResult IWinFormsDialog.ShowDialog(IWin32Window owner)
		{
			return ShowDialog(owner);
		}

		Size IWinFormsDialog.Size
		{
			get
			{
				return Size;
			}
			set
			{
				Size = value;
			}
		}

		FormBorderStyle IWinFormsDialog.FormBorderStyle
		{
			get
			{
				return FormBorderStyle;
			}
			set
			{
				FormBorderStyle = value;
			}
		}

		#endregion
	}
}
