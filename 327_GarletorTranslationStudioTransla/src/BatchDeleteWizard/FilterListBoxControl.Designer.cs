using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchDeleteWizard
{
	public partial class FilterListBoxControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		private System.Windows.Forms.ListBox _listBox;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
			this._listBox = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// _listBox
			// 
			this._listBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._listBox.FormattingEnabled = true;
			this._listBox.Location = new System.Drawing.Point(0, 0);
			this._listBox.Name = "_listBox";
			this._listBox.Size = new System.Drawing.Size(301, 160);
			this._listBox.TabIndex = 0;
			// 
			// FilterListBoxControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._listBox);
			this.Name = "FilterListBoxControl";
			this.Size = new System.Drawing.Size(301, 163);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
