/*
 * Wraps a Windows Forms OpenFileDialog behind IOpenFileDialog, passing each property read and
 * write straight to the inner dialog.
 */
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
	internal sealed class WinFormsOpenFileDialog : IOpenFileDialog
	{
		private readonly OpenFileDialog _dialog;

		public WinFormsOpenFileDialog()
		{
			_dialog = new OpenFileDialog();
		}

		public bool CheckFileExists
		{
			get { return _dialog.CheckFileExists; }
			set { _dialog.CheckFileExists = value; }
		}

		public string Filter
		{
			get { return _dialog.Filter; }
			set { _dialog.Filter = value; }
		}

		public bool Multiselect
		{
			get { return _dialog.Multiselect; }
			set { _dialog.Multiselect = value; }
		}

		public string FileName
		{
			get { return _dialog.FileName; }
			set { _dialog.FileName = value; }
		}

		/// <summary>
		/// Blocks until the user closes the modal dialog; read FileName afterwards for the chosen
		/// path.
		/// </summary>
		public DialogResult ShowDialog()
		{
			return _dialog.ShowDialog();
		}

		/// <summary>
		/// Disposes the single owned dialog.
		/// </summary>
		public void Dispose()
		{
			_dialog.Dispose();
		}
	}

}
