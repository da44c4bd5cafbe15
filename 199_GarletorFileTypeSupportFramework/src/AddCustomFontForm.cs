using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI
{
	// Dialog for entering a custom font name
	public class AddCustomFontForm : Form
	{
		private System.ComponentModel.IContainer components;
		private Label label1;
		private TextBox textBox_CustomFontName;
		private Button button_OK;
		private Button button_Cancel;
		
		public AddCustomFontForm()
		{
			// Required designer support
			InitializeComponent();
			
			// Disable the OK button by default (font name must not be empty)
			button_OK.Enabled = false;
		}

		/// <summary>
		/// Assigning a non-empty name raises TextChanged, which enables OK. A name made only of
		/// spaces still counts as non-empty.
		/// </summary>
		public string CustomFontName
		{
			get { return textBox_CustomFontName.Text; }
			set { textBox_CustomFontName.Text = value; }
		}

		/// <summary>
		/// OK stays enabled for any length above zero, so an empty name can never be accepted with
		/// the button.
		/// </summary>
		private void textBox_CustomFontName_TextChanged(object sender, EventArgs e)
		{
			// The OK button is only enabled if the font name has a length > 0
			button_OK.Enabled = (textBox_CustomFontName.Text.Length > 0);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AddCustomFontForm));
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_CustomFontName = new System.Windows.Forms.TextBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// textBox_CustomFontName
			// 
			resources.ApplyResources(this.textBox_CustomFontName, "textBox_CustomFontName");
			this.textBox_CustomFontName.Name = "textBox_CustomFontName";
			this.textBox_CustomFontName.TextChanged += new System.EventHandler(this.textBox_CustomFontName_TextChanged);
			// 
			// button_OK
			// 
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.button_OK, "button_OK");
			this.button_OK.Name = "button_OK";
			this.button_OK.UseVisualStyleBackColor = true;
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.button_Cancel, "button_Cancel");
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.UseVisualStyleBackColor = true;
			// 
			// AddCustomFontForm
			// 
			this.AcceptButton = this.button_OK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_Cancel;
			this.ControlBox = false;
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.textBox_CustomFontName);
			this.Controls.Add(this.label1);
			this.Name = "AddCustomFontForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
