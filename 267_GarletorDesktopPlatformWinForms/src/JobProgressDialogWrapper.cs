#region Using Directives

using System;
using System.Drawing;

using System.Windows.Forms;

using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;

#endregion

namespace Garletor.Platform.UI
{
	/// <summary>
	/// This class contains both an invisible progresss dialog and a shown one.
	/// </summary>
	internal class JobProgressDialogWrapper : IJobProgressDialog
	{
		#region Constants

		/// <summary>
		/// Milliseconds the hidden dialog waits before the visible dialog is shown, so jobs that
		/// end sooner never open a window.
		/// </summary>
		private const int DELAY = 1000;

		#endregion

		#region Privates

		private readonly ForegroundJobProgressDialog _dialog;
		private readonly InvisibleJobProgressDialog _invisible;

		#endregion

		#region Constructors

		public JobProgressDialogWrapper()
		{
			_dialog = new ForegroundJobProgressDialog();
			_dialog.Load += _dialog_Load;
			_invisible = new InvisibleJobProgressDialog();
		}

		#endregion

		#region IJobProgressDialog Implementation

		/// <summary>
		/// Gets or sets the job this dialog will monitor.
		/// </summary>
		public IJob Job 
		{
			get { return _dialog.Job; }
			set 
			{ 
				// Both dialogs must monitor the same job, because the hidden one runs it first and
				// the visible one carries on with it.
				_dialog.Job = value;
				_invisible.Job = value;
			}
		}

		/// <summary>
		/// Shows the dialog
		/// </summary>
		/// <returns>OK , Abort or Cancel</returns>
		public DialogResult ShowDialog(IWin32Window owner)
		{
			// Raised before either dialog opens, so handlers can configure the wrapper first.
			if (Load != null)
			{
				Load(this, EventArgs.Empty);
			}

			// Set on every call, overriding the hidden dialog's own default.
			_invisible.TimeOut = DELAY;
			var result = _invisible.ShowDialog();
			
			// Only an OK from the hidden dialog means its timer ran out while the job was still
			// going; any other result is returned as is and the visible dialog is skipped. The
			// IsDisposed check avoids showing a dialog already torn down.
			if (result == DialogResult.OK && !_dialog.IsDisposed)
			{
				result = _dialog.ShowDialog(owner);
			}

			return result;
		}

		/// <summary>
		/// Gets whether the window is visible
		/// </summary>
		public bool IsVisible
		{
			get { return _dialog.Visible; }
		}

		/// <summary>
		/// Gets or sets the size of the dialog
		/// </summary>
		public Size Size
		{
			get { return _dialog.Size; }
			set { _dialog.Size = value; }
		}

		/// <summary>
		/// Gets or sets the minimum size that a window can have.
		/// </summary>
		public Size MinimumSize
		{
			get { return _dialog.MinimumSize; }
			set { _dialog.MinimumSize = value; }
		}

		/// <summary>
		/// Gets or sets the form's border style.
		/// </summary>
		public FormBorderStyle FormBorderStyle
		{
			get { return _dialog.FormBorderStyle; }
			set { _dialog.FormBorderStyle = value; }
		}

		/// <summary>
		/// Gets the native window interface pointer. 
		/// </summary>
		public IWin32Window NativeWindow
		{
			get { return _dialog; }
		}

		/// <summary>
		/// Disposes the dialog
		/// </summary>
		public void Dispose()
		{
			// Both dialogs are owned by this wrapper and are disposed together.
			_dialog.Dispose();
			_invisible.Dispose();
		}

		#endregion

		
		
		#region Dialog Events
		
		/// <summary>
		/// Occurs when the dialogs load event fires.
		/// </summary>
		public event EventHandler Load;

		private void _dialog_Load(object sender, EventArgs e)
		{

		}
		#endregion
	}
}
