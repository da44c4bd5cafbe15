/*
 * Percentage stores the value and, once the window has a handle, posts or runs ShowPercentage,
 * which either closes the dialog or moves the bar.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Convert.Plugins.Mt5.Gui
{
	/// <summary>
	/// Small modal progress window shown while the pre-conversion tool runs. Percentage is set
	/// from a worker thread; a value above 100 closes the window.
	/// </summary>
	public class SmallProgressForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label label1;
		private int percentage;

		public SmallProgressForm()
		{
			InitializeComponent();
		}

		public int Percentage
		{
			get { return percentage; }
			set
			{
				percentage = value;
				// Before the handle exists the value is only stored, and OnShown displays it.
				// BeginInvoke does not wait, and ShowPercentage reads the field when it runs, so
				// it shows the latest value.
				if (IsHandleCreated && InvokeRequired)
				{
					BeginInvoke(new MethodInvoker(ShowPercentage));
				}
				else if (IsHandleCreated)
				{
					ShowPercentage();
				}
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// The worker may already have finished before the window came up.
			ShowPercentage();
		}

		private void ShowPercentage()
		{
			if (percentage > 100)
			{
				DialogResult = DialogResult.OK;
				Close();
				return;
			}
			progressBar.Value = Math.Max(0, percentage);
		}

		private void InitializeComponent()
		{
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(296, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Preparing the input file...";
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(12, 34);
			this.progressBar.Maximum = 100;
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(296, 20);
			this.progressBar.TabIndex = 1;
			// 
			// SmallProgressForm
			// 
			this.ClientSize = new System.Drawing.Size(320, 66);
			this.ControlBox = false;
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SmallProgressForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Conversion";
			this.ResumeLayout(false);
		}
	}
}
