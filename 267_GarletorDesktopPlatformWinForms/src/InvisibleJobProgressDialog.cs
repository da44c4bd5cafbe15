/*
 * A hidden, borderless, zero-size dialog that closes itself with DialogResult.OK once TimeOut
 * milliseconds pass after it loads. The timer is created in Load, fires once, and is stopped and
 * disposed in Closed.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;

#endregion

namespace Garletor.Platform.UI
{
	/// <summary>
	/// This is a dialog that just sits there in the background for 1 sec and then closes.
	/// </summary>
	internal class InvisibleJobProgressDialog : JobProgressDialog
	{
		#region Privates
		
		private System.Timers.Timer _timer;

		#endregion

		#region Constructors

		public InvisibleJobProgressDialog()
		{
			InitializeComponent();

			// Default delay in milliseconds; Load reads it, so change it before showing.
			TimeOut = 1000;
        }

		#endregion

		#region Properties

		public int TimeOut
		{
			get; set;
		}

		#endregion

		#region Overrides

		protected override void ValidateJob(Garletor.Desktop.Platform.Services.IJob job)
		{
			// Do nothing!
		}

		#endregion

		#region Private Methods

		private void InitializeComponent()
		{            
            this.SuspendLayout();
			// 
			// InvisibleJobProgressDialog
			// 
			this.Name = "InvisibleJobProgressDialog";
			this.ShowInTaskbar = false;
			this.FormBorderStyle = FormBorderStyle.None;
			this.Size = new Size(0, 0);
			this.Opacity = 0;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
			// 
			// Events
			// 
            this.Load += InvisibleJobProgressDialog_Load;
            this.Closed += InvisibleJobProgressDialog_Closed;
        }
		
		#endregion

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		#region Event Handlers
		
		private void InvisibleJobProgressDialog_Closed(object sender, EventArgs e)
		{
			_timer.Stop();
			_timer.Dispose();
		}

		private void InvisibleJobProgressDialog_Load(object sender, EventArgs e)
		{
            _timer = new System.Timers.Timer(TimeOut);
            // Raises Elapsed on this form's UI thread, where setting DialogResult and calling
            // Close is allowed.
            _timer.SynchronizingObject = this;
            _timer.Elapsed += _timer_Elapsed;
            _timer.Start();
		}

		private void _timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// System.Timers.Timer repeats by default, so stopping it keeps it from firing again
			// during close.
			_timer.Stop();
            DialogResult = DialogResult.OK;
            Close();
		}
		#endregion
	}
}
