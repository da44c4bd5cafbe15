using System;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Implementation.FileSelection
{
	/// <summary>
	/// Shared part of the Windows Forms open and save file dialog wrappers.
	/// </summary>
	public abstract class WinFormsFileDialog<TDialog> where TDialog : FileDialog
	{
		protected readonly TDialog Dialog;

		protected WinFormsFileDialog(TDialog dialog)
		{
			Dialog = dialog;
		}

		public string Filter
		{
			get => Dialog.Filter;
			set => Dialog.Filter = value;
		}

		public string FileName
		{
			get => Dialog.FileName;
			set => Dialog.FileName = value;
		}

		public string[] FileNames => Dialog.FileNames;

		/// <summary>
		/// Shows the dialog modally; runs <paramref name="onOk"/> when the user confirms and
		/// <paramref name="onCancel"/>, if given, otherwise. Returns whether the user confirmed.
		/// </summary>
		public bool ShowDialog(Action onOk, Action onCancel = null)
		{
			if (Dialog.ShowDialog() == DialogResult.OK)
			{
				onOk?.Invoke();
				return true;
			}

			onCancel?.Invoke();
			return false;
		}

		public void ConfigureFileDialog(string initialPath, string dialogTitle, bool restoreDirectory = true)
		{
			Dialog.InitialDirectory = initialPath;
			Dialog.Title = dialogTitle;
			Dialog.RestoreDirectory = restoreDirectory;
		}

		public void Dispose()
		{
			Dialog.Dispose();
		}
	}
}
