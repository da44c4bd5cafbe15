/*
 * A fixed-size dialog that lists validation errors in a read-only, scrollable text box. Each
 * message is followed by a blank line, and the single Close button serves as both accept and
 * cancel.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Garletor.MultiTerm.Convert.Plugins.Olif.Gui
{
	using Utility;

	/// <summary>
	/// Shows the errors found by the validation.
	/// </summary>
	public class ErrorWindow : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblValidationNotification;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.TextBox txtErrors;

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="errors">List of errors to display.</param>
		public ErrorWindow(ArrayList errors)
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			Localization.AddLocalizableForm(this);

			// Set after the designer code, replacing its "Validation Results" text.
			this.Text = Localization.GetString("ValidationErrorWindowTitle");

			foreach (string error in errors)
			{
				// Each message ends with two CRLFs, leaving a blank line between messages; an
				// empty list leaves the box empty.
				this.txtErrors.Text += error + "\r\n\r\n";
			}
		}
		#endregion Constructor
		#region cmdClose_Click
		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion cmdClose_Click

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit dispose, not during
			// finalisation.
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorWindow));
			this.lblValidationNotification = new System.Windows.Forms.Label();
			this.cmdClose = new System.Windows.Forms.Button();
			this.txtErrors = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblValidationNotification
			// 
			this.lblValidationNotification.AutoSize = true;
			this.lblValidationNotification.Location = new System.Drawing.Point(17, 13);
			this.lblValidationNotification.Name = "lblValidationNotification";
			this.lblValidationNotification.Size = new System.Drawing.Size(373, 13);
			this.lblValidationNotification.TabIndex = 0;
			this.lblValidationNotification.Text = "The validation process found the following deviations from the OLIF Standard:";
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(430, 343);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(75, 23);
			this.cmdClose.TabIndex = 2;
			this.cmdClose.Text = "&Close";
			this.cmdClose.UseVisualStyleBackColor = true;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// txtErrors
			// 
			this.txtErrors.BackColor = System.Drawing.SystemColors.Window;
			this.txtErrors.Location = new System.Drawing.Point(21, 35);
			this.txtErrors.Multiline = true;
			this.txtErrors.Name = "txtErrors";
			this.txtErrors.ReadOnly = true;
			this.txtErrors.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtErrors.Size = new System.Drawing.Size(483, 302);
			this.txtErrors.TabIndex = 3;
			// 
			// ErrorWindow
			// 
			this.AcceptButton = this.cmdClose;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(524, 381);
			this.Controls.Add(this.txtErrors);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.lblValidationNotification);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ErrorWindow";
			this.Text = "Validation Results";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
