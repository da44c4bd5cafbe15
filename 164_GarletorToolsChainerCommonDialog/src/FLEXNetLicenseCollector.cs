/*
 * Runs a wizard step that asks where a FLEXNet license comes from: a server, a license file, or
 * "later". It writes that choice into the shared ChainerServices.DataStore. Run calls InitialiseUI
 * and then SetState. InitialiseUI localizes control text from the store and reads store keys that
 * turn on server mode or disable the license-file option. SetState enables the matching inputs and
 * the footer's Next button, and radio and text-change events call it again. Next writes keys whose
 * meaning differs between server mode and client mode, then raises OnFinished.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Garletor.Tools.Common;
using Garletor.Tools.Chainer.Customisation;
using Garletor.Tools.Chainer.DataCollection;

namespace Garletor.Tools.Chainer.CommonDialogs
{
	public class FLEXNetLicenseCollector : CollectorControl
	{
		/// <summary>
		/// Folder of the last file picked in SelectLicenseFile; while null, the open dialog starts
		/// at its own default folder.
		/// </summary>
		private string _initialDirectory = null;
		/// <summary>
		/// Set in InitialiseUI only when the store holds "FlexDialogueServerMode", whatever its
		/// value; nothing here clears it again.
		/// </summary>
		private bool _serverMode = false;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox txtFLEXNetServer;
		private System.Windows.Forms.TextBox txtFLEXNetLicenseFile;
		private System.Windows.Forms.RadioButton radioButtonFLEXNetServer;
		private System.Windows.Forms.RadioButton radioButtonFLEXNetLicenseFile;
		private System.Windows.Forms.Label labelFLEXNetInstructions;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.RadioButton radioButtonLater;
		private CollectorHeader collectorHeader1;
		private CollectorFooter footer;

		public FLEXNetLicenseCollector()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Text comes from the store entry keyed by the control's Name, so each localized control
		/// needs an entry under its designer Name.
		/// </summary>
		protected static void LocalizeControl(Control control)
		{
			control.Text = (string)ChainerServices.DataStore[control.Name];
		}
		protected virtual void InitialiseUI()
		{
			// The flag lives in the shared store, not in this control, so this block runs once per
			// store rather than once per Run.
			if (!ChainerServices.DataStore.ContainsKey("HasSetFLEXNetSelectionUI"))
			{
				ChainerServices.DataStore["HasSetFLEXNetSelectionUI"] = true;
				LocalizeControl(this.txtFLEXNetServer);
				LocalizeControl(this.labelFLEXNetInstructions);
				LocalizeControl(this.radioButtonFLEXNetServer);
				LocalizeControl(this.radioButtonFLEXNetLicenseFile);
				LocalizeControl(this.radioButtonLater);
			
				this.radioButtonFLEXNetServer.Focus();
		
				if (ChainerServices.DataStore.ContainsKey("FlexDialogueServerMode"))
				{
					_serverMode = true;
					Trace.Write("FLEXNetLicenseCollector Entering ServerMode.");
				}
				if (ChainerServices.DataStore.ContainsKey("FlexDisableLicenseFile"))
				{
					// The stored value must be a bool; true greys out the license-file option.
					radioButtonFLEXNetLicenseFile.Enabled = !(bool)ChainerServices.DataStore["FlexDisableLicenseFile"];
				}
				// Server mode preselects the license-file option when it is allowed; otherwise the
				// designer default, the server option, stays checked.
				if (_serverMode && radioButtonFLEXNetLicenseFile.Enabled)
				{
					radioButtonFLEXNetLicenseFile.Checked = true;
				}
			}

			SetState();
		}
			
			
		protected virtual void SetState()
		{
			this.txtFLEXNetServer.Enabled = radioButtonFLEXNetServer.Checked;
			this.txtFLEXNetLicenseFile.Enabled = radioButtonFLEXNetLicenseFile.Checked;
			this.buttonBrowse.Enabled = radioButtonFLEXNetLicenseFile.Checked;
			if (radioButtonFLEXNetServer.Checked)
			{
				if (_serverMode)
				{
					footer.NextEnabled = true;
				}
				else
				{
					// In client mode Next stays disabled while the box still equals the localized
					// text that LocalizeControl put there from the same key, so the unedited
					// placeholder cannot be submitted.
					footer.NextEnabled = (txtFLEXNetServer.Text != (string)ChainerServices.DataStore["txtFLEXNetServer"]);
				}
			}
			else if (radioButtonFLEXNetLicenseFile.Checked)
			{
				// Only an empty path blocks Next; whether the file exists is not checked.
				footer.NextEnabled = !string.IsNullOrEmpty(this.txtFLEXNetLicenseFile.Text);
				
			}
			else if (radioButtonLater.Checked)
			{
				footer.NextEnabled = true;
			}
	
		}

		protected virtual void Next(object sender, EventArgs e)
		{
			// These two keys are cleared up front, and only the server-mode license-file branch
			// below fills them again.
			if (_serverMode)
			{
				ChainerServices.DataStore["LicenseFileSourceFolder"] = string.Empty;
				ChainerServices.DataStore["LicenseFilename"] = string.Empty;
			}
			if (radioButtonFLEXNetServer.Checked)
			{
				if (_serverMode)
				{
					Trace.Write("ServerMode:License server FLEXNetServer to " + this.txtFLEXNetServer.Text);

					Trace.Write("ServerMode:License file FLEXNetLocation to blank.");
	
					ChainerServices.DataStore["FLEXNetServer"] = txtFLEXNetServer.Text;
					ChainerServices.DataStore["FLEXNetLocation"] = "";
				}
				else
				{
					Trace.Write("ClientMode:License server");
					// Client mode stores a bool under "FLEXNetServer" and the address under
					// "FLEXNetLocation", while server mode stores the address itself under
					// "FLEXNetServer". Readers of these keys must know which mode wrote them.
					ChainerServices.DataStore["FLEXNetServer"] = true;
					ChainerServices.DataStore["FLEXNetLocation"] = txtFLEXNetServer.Text;
				}
			}
			else if (radioButtonFLEXNetLicenseFile.Checked)
			{
				if (_serverMode)
				{
					Trace.Write("ServerMode:License File FLEXNetLocation to " + this.txtFLEXNetLicenseFile.Text);
					Trace.Write("ServerMode:Server FLEXNetServer is " + ChainerServices.DataStore["FLEXNetServer"]);
					ChainerServices.DataStore["FLEXNetLocation"] = txtFLEXNetLicenseFile.Text;
					// Splits the chosen path so that its folder and its file name are kept under
					// separate store keys.
					PathString licensePath = new PathString(txtFLEXNetLicenseFile.Text);
					ChainerServices.DataStore["LicenseFileSourceFolder"] = (string)licensePath.Parent();
					ChainerServices.DataStore["LicenseFilename"] = (string)licensePath.FileName;
				}
				else
				{
					Trace.Write("ClientMode:License File");
					ChainerServices.DataStore["FLEXNetServer"] = false;
					ChainerServices.DataStore["FLEXNetLocation"] = this.txtFLEXNetLicenseFile.Text;
				}
			}
			else if (radioButtonLater.Checked)
			{
				if (_serverMode)
				{
					ChainerServices.DataStore["FLEXNetServer"] = string.Empty;
					ChainerServices.DataStore["FLEXNetLocation"] = string.Empty;
				}
				else
				{
					ChainerServices.DataStore["FLEXNetServer"] = false;
					ChainerServices.DataStore["FLEXNetLocation"] = string.Empty;
				}
			}
			// The default FinishedEventArgs is used here, whereas Back passes
			// WorkflowDirection.Backward explicitly.
			this.OnFinished(new FinishedEventArgs());
		}

		protected virtual void Back(object sender, EventArgs e)
		{
			this.OnFinished(new FinishedEventArgs(WorkflowDirection.Backward));
		}

		public override void Run(int stepNumber, WorkflowDirection direction)
		{
			this.InitialiseUI();
			this.SetState();
		}

		private void RadioButtonSelected(object sender, EventArgs e)
		{
			this.SetState();
		}

		private void LicenseTextChanged(object sender, EventArgs e)
		{
			this.SetState();
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			string fileName = SelectLicenseFile();
			// A cancelled dialog returns null and leaves the box unchanged. Setting Text fires
			// LicenseTextChanged, which re-runs SetState.
			if (fileName != null)
			{
				this.txtFLEXNetLicenseFile.Text = fileName;
			}
		}

		private string SelectLicenseFile()
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = (string)ChainerServices.DataStore["licenseFilterText"];
			if (_initialDirectory != null)
			{
				dialog.InitialDirectory = _initialDirectory; 
			}
			dialog.Title = (string)ChainerServices.DataStore["licenseFileDialogText"];
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				_initialDirectory = Path.GetDirectoryName(dialog.FileName);
				return dialog.FileName;
			}
			return null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.txtFLEXNetServer = new System.Windows.Forms.TextBox();
			this.txtFLEXNetLicenseFile = new System.Windows.Forms.TextBox();
			this.radioButtonFLEXNetServer = new System.Windows.Forms.RadioButton();
			this.radioButtonFLEXNetLicenseFile = new System.Windows.Forms.RadioButton();
			this.labelFLEXNetInstructions = new System.Windows.Forms.Label();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.radioButtonLater = new System.Windows.Forms.RadioButton();
			this.collectorHeader1 = new Garletor.Tools.Chainer.CommonDialogs.CollectorHeader();
			this.footer = new Garletor.Tools.Chainer.CommonDialogs.CollectorFooter();
			System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
			tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// txtFLEXNetServer
			// 
			this.txtFLEXNetServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFLEXNetServer.Location = new System.Drawing.Point(3, 127);
			this.txtFLEXNetServer.Name = "txtFLEXNetServer";
			this.txtFLEXNetServer.Size = new System.Drawing.Size(464, 20);
			this.txtFLEXNetServer.TabIndex = 2;
			this.txtFLEXNetServer.Text = "27000@<MyFLEXNetLicenseServer>";
			this.txtFLEXNetServer.TextChanged += new System.EventHandler(this.LicenseTextChanged);
			// 
			// txtFLEXNetLicenseFile
			// 
			this.txtFLEXNetLicenseFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFLEXNetLicenseFile.Enabled = false;
			this.txtFLEXNetLicenseFile.Location = new System.Drawing.Point(3, 176);
			this.txtFLEXNetLicenseFile.Name = "txtFLEXNetLicenseFile";
			this.txtFLEXNetLicenseFile.Size = new System.Drawing.Size(464, 20);
			this.txtFLEXNetLicenseFile.TabIndex = 4;
			this.txtFLEXNetLicenseFile.TextChanged += new System.EventHandler(this.LicenseTextChanged);
			// 
			// radioButtonFLEXNetServer
			// 
			this.radioButtonFLEXNetServer.AutoSize = true;
			this.radioButtonFLEXNetServer.Checked = true;
			tableLayoutPanel1.SetColumnSpan(this.radioButtonFLEXNetServer, 2);
			this.radioButtonFLEXNetServer.Location = new System.Drawing.Point(3, 104);
			this.radioButtonFLEXNetServer.Name = "radioButtonFLEXNetServer";
			this.radioButtonFLEXNetServer.Size = new System.Drawing.Size(102, 17);
			this.radioButtonFLEXNetServer.TabIndex = 1;
			this.radioButtonFLEXNetServer.TabStop = true;
			this.radioButtonFLEXNetServer.Text = "FLEXNet Server";
			this.radioButtonFLEXNetServer.UseVisualStyleBackColor = true;
			this.radioButtonFLEXNetServer.CheckedChanged += new System.EventHandler(this.RadioButtonSelected);
			// 
			// radioButtonFLEXNetLicenseFile
			// 
			this.radioButtonFLEXNetLicenseFile.AutoSize = true;
			tableLayoutPanel1.SetColumnSpan(this.radioButtonFLEXNetLicenseFile, 2);
			this.radioButtonFLEXNetLicenseFile.Location = new System.Drawing.Point(3, 153);
			this.radioButtonFLEXNetLicenseFile.Name = "radioButtonFLEXNetLicenseFile";
			this.radioButtonFLEXNetLicenseFile.Size = new System.Drawing.Size(127, 17);
			this.radioButtonFLEXNetLicenseFile.TabIndex = 3;
			this.radioButtonFLEXNetLicenseFile.TabStop = true;
			this.radioButtonFLEXNetLicenseFile.Text = "FLEXNet License File";
			this.radioButtonFLEXNetLicenseFile.UseVisualStyleBackColor = true;
			this.radioButtonFLEXNetLicenseFile.CheckedChanged += new System.EventHandler(this.RadioButtonSelected);
			// 
			// labelFLEXNetInstructions
			// 
			tableLayoutPanel1.SetColumnSpan(this.labelFLEXNetInstructions, 2);
			this.labelFLEXNetInstructions.Location = new System.Drawing.Point(3, 59);
			this.labelFLEXNetInstructions.Margin = new System.Windows.Forms.Padding(3);
			this.labelFLEXNetInstructions.Name = "labelFLEXNetInstructions";
			this.labelFLEXNetInstructions.Size = new System.Drawing.Size(467, 39);
			this.labelFLEXNetInstructions.TabIndex = 0;
			this.labelFLEXNetInstructions.Text = "GARLETOR server components require a license. If you know the license details, fill them in below. You can also specify these details later.";
			this.labelFLEXNetInstructions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowse.Location = new System.Drawing.Point(473, 176);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(24, 20);
			this.buttonBrowse.TabIndex = 5;
			this.buttonBrowse.Text = "...";
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// radioButtonLater
			// 
			this.radioButtonLater.AutoSize = true;
			tableLayoutPanel1.SetColumnSpan(this.radioButtonLater, 2);
			this.radioButtonLater.Location = new System.Drawing.Point(3, 202);
			this.radioButtonLater.Name = "radioButtonLater";
			this.radioButtonLater.Size = new System.Drawing.Size(217, 17);
			this.radioButtonLater.TabIndex = 6;
			this.radioButtonLater.TabStop = true;
			this.radioButtonLater.Text = "I want to specify my license location later";
			this.radioButtonLater.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 2;
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tableLayoutPanel1.Controls.Add(this.collectorHeader1, 0, 0);
			tableLayoutPanel1.Controls.Add(this.radioButtonFLEXNetLicenseFile, 0, 4);
			tableLayoutPanel1.Controls.Add(this.buttonBrowse, 1, 5);
			tableLayoutPanel1.Controls.Add(this.txtFLEXNetLicenseFile, 0, 5);
			tableLayoutPanel1.Controls.Add(this.txtFLEXNetServer, 0, 3);
			tableLayoutPanel1.Controls.Add(this.radioButtonFLEXNetServer, 0, 2);
			tableLayoutPanel1.Controls.Add(this.labelFLEXNetInstructions, 0, 1);
			tableLayoutPanel1.Controls.Add(this.radioButtonLater, 0, 6);
			tableLayoutPanel1.Controls.Add(footer, 0, 7);
			tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 8;
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tableLayoutPanel1.Size = new System.Drawing.Size(500, 375);
			tableLayoutPanel1.TabIndex = 7;
			// 
			// collectorHeader1
			// 
			tableLayoutPanel1.SetColumnSpan(this.collectorHeader1, 2);
			this.collectorHeader1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.collectorHeader1.Location = new System.Drawing.Point(3, 3);
			this.collectorHeader1.Name = "collectorHeader1";
			this.collectorHeader1.Size = new System.Drawing.Size(494, 50);
			this.collectorHeader1.TabIndex = 0;
			// 
			// footer
			// 
			this.footer.AutoSize = true;
			this.footer.BackEnabled = true;
			tableLayoutPanel1.SetColumnSpan(this.footer, 2);
			this.footer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.footer.Location = new System.Drawing.Point(0, 222);
			this.footer.Margin = new System.Windows.Forms.Padding(0);
			this.footer.Name = "footer";
			this.footer.NextEnabled = true;
			this.footer.Size = new System.Drawing.Size(500, 153);
			this.footer.TabIndex = 7;
			this.footer.UseDefaultCancelHandling = true;
			this.footer.BackClick += new System.EventHandler(this.Back);
			this.footer.NextClick += new System.EventHandler(this.Next);
			// 
			// FLEXNetLicenseCollector
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(tableLayoutPanel1);
			this.Name = "FLEXNetLicenseCollector";
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
