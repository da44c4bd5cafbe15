/*
 * Adapts an ExceptionDialog form to the IExceptionDialog interface. Every property and call is
 * forwarded to the one dialog instance created in the constructor, so values set through the
 * wrapper are the form's own values.
 */
using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	internal class ExceptionDialogWrapper : IExceptionDialog
	{
		private ExceptionDialog _dialog;

		public ExceptionDialogWrapper()
		{
			_dialog = new ExceptionDialog();
		}
		
		#region IExceptionDialog implementation
		public Exception	Exception
		{ 
			get
			{
				return _dialog.Exception;
			}
			set
			{
				_dialog.Exception = value;
			}
    
		}

		public string		Message
		{ 
			get
			{
				return _dialog.Message;
			}
			set
			{
				_dialog.Message = value;
			}
    
		}
		#endregion

		#region IDialog Members
		public DialogResult ShowDialog(IWin32Window owner)
		{
            // Shows the form modally and blocks until it closes; the Exception and Message values
            // already set on the form are the ones displayed.
            return _dialog.ShowDialog(owner);
		}

		public bool IsVisible
		{
			get { return _dialog.Visible; }
		}

        public System.Drawing.Size Size
        {
            get
            {
                return _dialog.Size;
            }
            set
            {
                _dialog.Size = value;
            }
        }

        public System.Drawing.Size MinimumSize
        {
            get
            {
                return _dialog.MinimumSize;
            }
            set
            {
                _dialog.MinimumSize = value;
            }
        }

        public System.Windows.Forms.FormBorderStyle FormBorderStyle
        {
            get
            {
                return _dialog.FormBorderStyle;
            }
            set
            {
                _dialog.FormBorderStyle = value;
            }
        }

        public System.Windows.Forms.IWin32Window NativeWindow
        {
            // Returns the form itself as the window, so callers can use it as the owner of other
            // windows.
            get { return _dialog; }
        }
		#endregion

		#region IDisposable Members
		/// <summary>
		/// No new dialog is created after this, so the wrapper keeps a disposed form and cannot be
		/// shown again.
		/// </summary>
		public void Dispose()
		{
			_dialog.Dispose();
		}
		#endregion
	}
}
