/*
 * Exposes a WinForms exception dialog through the exported IExceptionDialog interface by passing
 * every property and call to one inner form. Callers set the exception and message, then show it
 * modally against an owner window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Platform.InternalUI;

namespace Garletor.Desktop.Platform.WinForms
{
    [System.ComponentModel.Composition.Export(typeof(IExceptionDialog))]
    internal class ExceptionDialogWrapper : IExceptionDialog
    {
        private readonly ExceptionDialog _dialog;

        /// <summary>
        /// The inner form is created here once, so each wrapper owns exactly one dialog for its
        /// whole lifetime.
        /// </summary>
        public ExceptionDialogWrapper()
        {
            _dialog = new ExceptionDialog();
        }

        public Exception Exception
        {
            get { return _dialog.Exception; }
            set { _dialog.Exception = value; }
        }

        public string Message
        {
            get { return _dialog.Message; }
            set { _dialog.Message = value; }
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            return _dialog.ShowDialog(owner);
        }

        public bool IsVisible
        {
            get { return _dialog.Visible; }
        }

        public Size Size
        {
            get { return _dialog.Size; }
            set { _dialog.Size = value; }
        }

        public Size MinimumSize
        {
            get { return _dialog.MinimumSize; }
            set { _dialog.MinimumSize = value; }
        }

        public FormBorderStyle FormBorderStyle
        {
            get { return _dialog.FormBorderStyle; }
            set { _dialog.FormBorderStyle = value; }
        }

        public IWin32Window NativeWindow
        {
            // Returns the inner form itself, because a Form is an IWin32Window and can act as
            // owner for other windows.
            get { return _dialog; }
        }

        /// <summary>
        /// Disposes the inner form, so the wrapper cannot be shown again afterwards.
        /// </summary>
        public void Dispose()
        {
            _dialog.Dispose();
        }
    }
}
