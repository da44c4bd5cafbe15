/*
 * Lets the user enter or paste a license code and sends it for online deactivation through the
 * host license manager form. RefreshDisplay disables the deactivate button and reloads the stored
 * code from the registry. Each text change revalidates the code and stores the result in
 * _canActivate, which decides whether Enter deactivates. Escape and the cancel button both return
 * to the status page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.DesktopLicensing
{
	public class OnlineDeactivationControl : LicensePageControl
	{
		private bool _canActivate;
		private IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private Panel panel1;
		private Button _cancelButton;
		private GradientPanel _roundedStatusPanel;
		private TableLayoutPanel tableLayoutPanel2;
		private TextBox _activationCodeTextBox;
		private Label label2;
		private Button _activateButton;
		private TableLayoutPanel tableLayoutPanel3;
		private Button _helpButton;
		private Button _buttonPasteCode;
		/// <summary>
		/// Backspace and Delete clear this flag so that validation during editing gets false; any
		/// other command key or a paste sets it again.
		/// </summary>
		private bool showErrorMessages = true;

		public OnlineDeactivationControl()
		{
			InitializeComponent();
			MainTitle = StringResources.OnlineDeactivationControl_MainTitle;
			SubTitle = StringResources.OnlineDeactivationControl_SubTitle;
		}

		public override void RefreshDisplay()
		{
			base.RefreshDisplay();

			// Setting ActivationCode next fires TextChanged, which revalidates the reloaded code.
			_activateButton.Enabled = false;

			ActivationCode = LicenseManager.RegistryAccess.ReadLicenseCode();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == (Keys.Control | Keys.A))
			{
				_activationCodeTextBox.SelectAll();
				return true;
			}

			if (keyData == Keys.Back || keyData == Keys.Delete)
			{
				showErrorMessages = false;
			}
			else
			{
				showErrorMessages = true;
			}

			if (keyData == Keys.Escape)
			{
				Close();
				return true;
			}
			if (keyData == Keys.Enter)
			{
				string activationCode = ActivationCode;

				// If the last validation failed, Enter falls through to the base handling.
				if (_canActivate)
				{
					Deactivate(activationCode);
					return true;
				}
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		private string ActivationCode
		{
			get { return _activationCodeTextBox.Text; }
			set { _activationCodeTextBox.Text = value; }
		}

		private void _deactivateButton_Click(object sender, EventArgs e)
		{
			string activationCode = ActivationCode;
			// The code is passed by ref, so the helper may rewrite it before it is sent.
			if (!Helpers.SimpleValidateLicenseCode(ref activationCode))
			{
				Helpers.ShowError(this, StringResources.DesktopLicensing_Error_InvalidActivationCode);
				return;
			}

			Deactivate(activationCode);
		}

		void Deactivate(string activationCode)
		{
			LicenseManagerForm.PerformOnlineDeactivation(activationCode, null);
		}

		private void _cancelButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void Close()
		{
			LicenseManagerForm.ShowStatusPage();
		}

		private void _helpButton_Click(object sender, EventArgs e)
		{
			LicenseManager.ShowContextHelp(LicensingHelpIDs.OnlineDeactivation);
		}

		private void _buttonPasteCode_Click(object sender, EventArgs e)
		{
			showErrorMessages = true;
			// Clearing first makes the pasted text, trimmed to the box's MaxLength, replace the
			// old code.
			ActivationCode = string.Empty;
			ActivationCode += Helpers.TrimPasteStringToMaxLength(ClipboardAccess.GetClipboardText(), _activationCodeTextBox.MaxLength);
		}

		private void _activationCodeTextBox_TextChanged(object sender, EventArgs e)
		{
			_canActivate = Helpers.ValidateActivationCode(ActivationCode, _activateButton, showErrorMessages);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(OnlineDeactivationControl));
			tableLayoutPanel1 = new TableLayoutPanel();
			_roundedStatusPanel = new GradientPanel();
			tableLayoutPanel2 = new TableLayoutPanel();
			_buttonPasteCode = new Button();
			_activationCodeTextBox = new TextBox();
			_activateButton = new Button();
			label2 = new Label();
			panel1 = new Panel();
			tableLayoutPanel3 = new TableLayoutPanel();
			_helpButton = new Button();
			_cancelButton = new Button();
			tableLayoutPanel1.SuspendLayout();
			_roundedStatusPanel.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			panel1.SuspendLayout();
			tableLayoutPanel3.SuspendLayout();
			SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.BackColor = Color.Transparent;
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(_roundedStatusPanel, 0, 1);
			tableLayoutPanel1.Controls.Add(panel1, 0, 3);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// _roundedStatusPanel
			// 
			resources.ApplyResources(_roundedStatusPanel, "_roundedStatusPanel");
			_roundedStatusPanel.BorderColor = Color.Gray;
			_roundedStatusPanel.Controls.Add(tableLayoutPanel2);
			_roundedStatusPanel.GradientEndColor = SystemColors.Control;
			_roundedStatusPanel.GradientStartColor = Color.White;
			_roundedStatusPanel.Image = null;
			_roundedStatusPanel.ImageLocation = new Point(4, 4);
			_roundedStatusPanel.Name = "_roundedStatusPanel";
			_roundedStatusPanel.RoundCornerRadius = 10;
			// 
			// tableLayoutPanel2
			// 
			tableLayoutPanel2.BackColor = Color.Transparent;
			resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
			tableLayoutPanel2.Controls.Add(_buttonPasteCode, 2, 2);
			tableLayoutPanel2.Controls.Add(_activationCodeTextBox, 1, 2);
			tableLayoutPanel2.Controls.Add(_activateButton, 1, 3);
			tableLayoutPanel2.Controls.Add(label2, 0, 2);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// _buttonPasteCode
			// 
			resources.ApplyResources(_buttonPasteCode, "_buttonPasteCode");
			_buttonPasteCode.Image = Properties.Resources.paste_s;
			_buttonPasteCode.Name = "_buttonPasteCode";
			_buttonPasteCode.UseVisualStyleBackColor = true;
			_buttonPasteCode.Click += new EventHandler(_buttonPasteCode_Click);
			// 
			// _activationCodeTextBox
			// 
			resources.ApplyResources(_activationCodeTextBox, "_activationCodeTextBox");
			_activationCodeTextBox.Name = "_activationCodeTextBox";
			_activationCodeTextBox.TextChanged += new EventHandler(_activationCodeTextBox_TextChanged);
			// 
			// _activateButton
			// 
			resources.ApplyResources(_activateButton, "_activateButton");
			_activateButton.Image = Properties.Resources.key_deactivate_24x24;
			_activateButton.Name = "_activateButton";
			_activateButton.UseVisualStyleBackColor = true;
			_activateButton.Click += new EventHandler(_deactivateButton_Click);
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			// 
			// panel1
			// 
			panel1.Controls.Add(tableLayoutPanel3);
			resources.ApplyResources(panel1, "panel1");
			panel1.Name = "panel1";
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
			tableLayoutPanel3.Controls.Add(_helpButton, 0, 0);
			tableLayoutPanel3.Controls.Add(_cancelButton, 1, 0);
			tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// _helpButton
			// 
			resources.ApplyResources(_helpButton, "_helpButton");
			_helpButton.MinimumSize = new Size(75, 32);
			_helpButton.Name = "_helpButton";
			_helpButton.UseVisualStyleBackColor = true;
			_helpButton.Click += new EventHandler(_helpButton_Click);
			// 
			// _cancelButton
			// 
			resources.ApplyResources(_cancelButton, "_cancelButton");
			_cancelButton.MinimumSize = new Size(75, 32);
			_cancelButton.Name = "_cancelButton";
			_cancelButton.UseVisualStyleBackColor = true;
			_cancelButton.Click += new EventHandler(_cancelButton_Click);
			// 
			// OnlineDeactivationControl
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.Transparent;
			Controls.Add(tableLayoutPanel1);
			Name = "OnlineDeactivationControl";
			tableLayoutPanel1.ResumeLayout(false);
			_roundedStatusPanel.ResumeLayout(false);
			tableLayoutPanel2.ResumeLayout(false);
			tableLayoutPanel2.PerformLayout();
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			tableLayoutPanel3.ResumeLayout(false);
			tableLayoutPanel3.PerformLayout();
			ResumeLayout(false);
		}
	}
}
