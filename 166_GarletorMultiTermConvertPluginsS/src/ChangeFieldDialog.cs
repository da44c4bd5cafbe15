/*
 * Asks the user for a replacement field name when the current one holds characters that
 * MakeStringXmlSafe would change. The box starts with the given name, and OK is enabled only while
 * the text is non-empty and needs no change. The handler is attached after the initial text is
 * set, so OK stays disabled until the name is edited. Cancel restores the original text, so
 * callers can read FieldName after ShowDialog either way.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Plugins.SpreadSheet
{
	public class ChangeFieldDialog : System.Windows.Forms.Form
	{
		private string _OriginalName;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button cmdCancel;

		public string FieldName { get { return txtName.Text; } }

		public ChangeFieldDialog(string field)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			Text = Localization.GetString("errorInvalidIndexHeading");
			// A height of 0 lets the label grow downward while wrapping within the form width,
			// less a 20-pixel margin.
			lblMessage.MaximumSize = new Size(Width - 20, 0);
			lblMessage.Text = Localization.GetString("errorInvalidIndexCharacters");

			txtName.Text = field;
			_OriginalName = field;

			txtName.TextChanged += new EventHandler(txtName_TextChanged);
		}

		private void txtName_TextChanged(object sender, EventArgs e)
		{
			string name = txtName.Text;
			cmdOK.Enabled = name != "" && !XmlUtility.MakeStringXmlSafe(ref name);
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			// Putting the original back means FieldName returns the unchanged name after a cancel.
			txtName.Text = _OriginalName;
			Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeFieldDialog));
			this.cmdOK = new System.Windows.Forms.Button();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOK.Enabled = false;
			this.cmdOK.Location = new System.Drawing.Point(241, 134);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 0;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtName.Location = new System.Drawing.Point(15, 108);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(382, 20);
			this.txtName.TabIndex = 1;
			// 
			// lblMessage
			// 
			this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblMessage.AutoSize = true;
			this.lblMessage.Location = new System.Drawing.Point(12, 9);
			this.lblMessage.MaximumSize = new System.Drawing.Size(350, 0);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(343, 26);
			this.lblMessage.TabIndex = 2;
			this.lblMessage.Text = @"The following characters are not allowed in field names: & "" ' < >  Please update the field name so that it contains none of these characters.";
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(322, 134);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// ChangeFieldDialog
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(409, 169);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.cmdOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangeFieldDialog";
			this.Text = "Invalid Characters in Filed Name";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
