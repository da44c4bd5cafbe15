/*
 * Base wizard page that builds its file-path view from the subclass the first time GetControl is
 * called, and keeps that view's view model. OnNext passes the path entered there to the subclass's
 * SaveFilePath and returns its result.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using System.Windows.Controls;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
    internal abstract class AbstractFilePathWizardPage<TWizardData> : AbstractInternalWizardPage<TWizardData> where TWizardData : IWizardData
	{
		private FilePathWizardView _filePathWizardView;
		private FilePathWizardViewModel _filePathWizardViewModel;

		protected abstract FilePathWizardView GetFilePathWizardControl();
		protected abstract bool SaveFilePath(string filePath);

		public override IWizardControl GetControl()
		{
			if (_filePathWizardView == null)
			{
				_filePathWizardView = GetFilePathWizardControl();
				// The `as` cast leaves the view model null when the view's DataContext is not a
				// FilePathWizardViewModel.
				_filePathWizardViewModel = _filePathWizardView.DataContext as FilePathWizardViewModel;
			}

			return _filePathWizardView;
		}

		public override bool OnNext()
		{
			// The view model is set only in GetControl, so GetControl must run before this.
			return SaveFilePath(_filePathWizardViewModel.Path);
		}

		public override void OnShow(bool first, bool back)
		{
		}

		public override void Dispose()
		{
			_filePathWizardView?.Dispose();
		}
	}
}
