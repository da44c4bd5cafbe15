/*
 * Shows a fixed-size dialog with two check boxes, whose states are read and set through
 * KeepHistory and UseIndexLocale. The OK button closes it with an OK result, so a caller can set
 * the properties, show the dialog, and read them back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Convert.Plugins.Mt5.Gui
{	
	/// <summary>
	/// Advanced form for settings that are now hidden from  
    /// normal users
	/// </summary>
	public class AdvancedForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox keepHistoryCheck;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.CheckBox useIndexLocaleCheck;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AdvancedForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Called after InitializeComponent, so the controls already exist when the form is
			// registered for localization.
			Garletor.MultiTerm.Convert.Utility.Localization.AddLocalizableForm(this);
		}

		public bool KeepHistory
		{
			get { return this.keepHistoryCheck.Checked; }
			set { this.keepHistoryCheck.Checked = value; }
		}

		public bool UseIndexLocale
		{
			get { return this.useIndexLocaleCheck.Checked; }
			set { this.useIndexLocaleCheck.Checked = value; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
		private void InitializeComponent()
		{
			this.useIndexLocaleCheck = new System.Windows.Forms.CheckBox();
			this.keepHistoryCheck = new System.Windows.Forms.CheckBox();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// useIndexLocaleCheck
			// 
			this.useIndexLocaleCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.useIndexLocaleCheck.Location = new System.Drawing.Point(12, 12);
			this.useIndexLocaleCheck.Name = "useIndexLocaleCheck";
			this.useIndexLocaleCheck.Size = new System.Drawing.Size(294, 22);
			this.useIndexLocaleCheck.TabIndex = 13;
			this.useIndexLocaleCheck.Text = "&Use index locale";
			// 
			// keepHistoryCheck
			// 
			this.keepHistoryCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.keepHistoryCheck.Location = new System.Drawing.Point(12, 40);
			this.keepHistoryCheck.Name = "keepHistoryCheck";
			this.keepHistoryCheck.Size = new System.Drawing.Size(294, 26);
			this.keepHistoryCheck.TabIndex = 12;
			this.keepHistoryCheck.Text = "&Keep history";
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Location = new System.Drawing.Point(239, 72);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(72, 24);
			this.button1.TabIndex = 14;
			this.button1.Text = "&Ok";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// AdvancedForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(323, 108);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.useIndexLocaleCheck);
            this.Controls.Add(this.keepHistoryCheck);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AdvancedForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Advanced options";
            this.ResumeLayout(false);

		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult before Close makes ShowDialog return OK. Closing the window any
			// other way returns Cancel.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
