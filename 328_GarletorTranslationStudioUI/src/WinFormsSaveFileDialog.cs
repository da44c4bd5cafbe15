/*
 * Implements ISaveFileDialog by forwarding every property and ShowDialog to a Windows Forms
 * SaveFileDialog that it creates and owns.
 */
using System.Windows.Forms;

namespace Garletor.TranslationStudio.UI
{
	internal class WinFormsSaveFileDialog : ISaveFileDialog
	{
		private readonly SaveFileDialog _dialog;

		public WinFormsSaveFileDialog()
		{
			// Each wrapper gets one dialog; once Dispose runs, the wrapper must not be used again.
			_dialog = new SaveFileDialog();
		}

		public string Filter
		{
			get => _dialog.Filter;
            set => _dialog.Filter = value;
        }

		public bool CheckFileExists
		{
			get => _dialog.CheckFileExists;
            set => _dialog.CheckFileExists = value;
        }

		public bool AddExtension
		{
			get => _dialog.AddExtension;
            set => _dialog.AddExtension = value;
        }

		public string DefaultExt
		{
			get => _dialog.DefaultExt;
            set => _dialog.DefaultExt = value;
        }

		public bool OverwritePrompt
		{
			get => _dialog.OverwritePrompt;
            set => _dialog.OverwritePrompt = value;
        }

		public bool SupportMultiDottedExtensions
		{
			get => _dialog.SupportMultiDottedExtensions;
            set => _dialog.SupportMultiDottedExtensions = value;
        }

		public string FileName
		{
			get => _dialog.FileName;
            set => _dialog.FileName = value;
        }

		public DialogResult ShowDialog()
		{
			// Shown modally with no owner window; the result tells the caller whether FileName
			// holds a chosen path.
			return _dialog.ShowDialog();
		}

		public void Dispose()
		{
			_dialog.Dispose();
		}
	}
}
