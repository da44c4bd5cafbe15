/*
 * Command that lets the user pick an existing file-based translation memory as a template. It
 * opens a file dialog and validates the chosen path, reporting any path error to the view model.
 * It then opens and unlocks the memory through the provider credential store. The result is handed
 * to the optional post-execute callback.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.TranslationMemory;
using System;
using System.Windows.Input;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard.GeneralFileBased
{
	#region ChooseFileBasedTmTemplateCommand class
	internal class ChooseFileBasedTmTemplateCommand : ICommand
	{
		private readonly GeneralFileBasedViewModel _viewModel;
		private readonly Func<bool> _canExecute;
		private readonly Action<ITranslationMemory> _postExecute;
		private readonly ITranslationProviderService _translationProviderService;
		/// <summary>
		/// Holds the last template opened successfully. A cancelled or failed choice leaves the
		/// previous value (initially null) in place.
		/// </summary>
		private ITranslationMemory _templateTm;

		public ChooseFileBasedTmTemplateCommand(GeneralFileBasedViewModel vm, ITranslationProviderService translationProviderService, Func<bool> canExecute, Action<ITranslationMemory> postExecute = null)
		{
			_viewModel = vm;
			_canExecute = canExecute;
			_postExecute = postExecute;
			_translationProviderService = translationProviderService;
		}

		public bool CanExecute(object parameter)
		{
			// With no predicate supplied, the command is always executable.
			return _canExecute == null || _canExecute();

		}

		public event EventHandler CanExecuteChanged;

		public void Execute(object parameter)
		{
			ChooseTm();

			// Runs even when the choice was cancelled or rejected, so the callback then gets the
			// earlier template or null.
			_postExecute?.Invoke(_templateTm);
		}

		private void ChooseTm()
		{
			var tmFilePath = CommonPaths.OpenWpfTranslationMemory();

			// An empty path means the dialog was dismissed, and nothing is reported.
			if (string.IsNullOrEmpty(tmFilePath))
			{
				return;
			}

			if (!TranslationMemoryUtil.IsValidFileBasedTranslationMemoryPath(tmFilePath, out string errorMessage))
			{
				_viewModel.AddPageError(errorMessage);
				return;
			}

			if (TryOpenSelectedFileBasedTm(tmFilePath, _translationProviderService.TranslationProviderCredentialStore, out var template))
			{
				_templateTm = template;
			}
		}

		private static bool TryOpenSelectedFileBasedTm(string tmFilePath, ITranslationProviderCredentialStore credentialStore, out FileBasedTranslationMemory templateTm)
		{
			try
			{
				// Any exception other than LogOnCancelledException propagates out of Execute.
				templateTm = TranslationMemoryUtil.OpenAndUnlock(tmFilePath, credentialStore,
					"tm.readtu");
			}
			catch (LogOnCancelledException)
			{
				templateTm = null;
				return false;
			}
			// A null result from OpenAndUnlock also counts as failure, so the stored template is
			// not overwritten.
			return templateTm != null;
		}
	}
	#endregion
}
