using System;
using System.Windows.Forms;

namespace Garletor.Tools.Chainer.CommonDialogs
{
	/// <summary>
	/// The Back, Next and Cancel buttons along the bottom of a dialog step. Back and Next raise
	/// <see cref="BackClick"/> and <see cref="NextClick"/>; with <see cref="UseDefaultCancelHandling"/>,
	/// Cancel closes the window that shows the step.
	/// </summary>
	public class CollectorFooter : UserControl
	{
		private readonly Button buttonBack;
		private readonly Button buttonNext;
		private readonly Button buttonCancel;

		public CollectorFooter()
		{
			this.buttonBack = new Button { Name = "buttonBack", Text = "< &Back", AutoSize = true };
			this.buttonNext = new Button { Name = "buttonNext", Text = "&Next >", AutoSize = true };
			this.buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", AutoSize = true };
			this.buttonBack.Click += (sender, e) => this.BackClick?.Invoke(this, e);
			this.buttonNext.Click += (sender, e) => this.NextClick?.Invoke(this, e);
			this.buttonCancel.Click += this.CancelClicked;

			var buttons = new FlowLayoutPanel
			{
				Dock = DockStyle.Bottom,
				AutoSize = true,
				FlowDirection = FlowDirection.RightToLeft,
				WrapContents = false
			};
			buttons.Controls.Add(this.buttonCancel);
			buttons.Controls.Add(this.buttonNext);
			buttons.Controls.Add(this.buttonBack);
			this.Controls.Add(buttons);
		}

		public event EventHandler BackClick;

		public event EventHandler NextClick;

		public bool BackEnabled
		{
			get { return this.buttonBack.Enabled; }
			set { this.buttonBack.Enabled = value; }
		}

		public bool NextEnabled
		{
			get { return this.buttonNext.Enabled; }
			set { this.buttonNext.Enabled = value; }
		}

		public bool UseDefaultCancelHandling { get; set; }

		private void CancelClicked(object sender, EventArgs e)
		{
			if (this.UseDefaultCancelHandling)
			{
				this.FindForm()?.Close();
			}
		}
	}
}
