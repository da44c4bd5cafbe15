/*
 * Command that lets the user pick a server-based translation memory as a template. It asks the
 * management service for a selection and takes its first entry. It then checks that the user may
 * view that memory, reporting a missing permission to the view model. A permitted template then
 * goes through a translation-unit count license check. The optional callback always receives
 * whatever memory was selected.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.TranslationMemory;
using System;
using System.Linq;
using System.Windows.Input;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard.GeneralFileBased
{
	#region ChooseServerBasedTmTemplateCommand class
	internal class ChooseServerBasedTmTemplateCommand : ICommand
	{

		private readonly GeneralFileBasedViewModel _viewModel;
		private readonly Func<bool> _canExecute;
		private readonly Action<ITranslationMemory> _postExecute;
		private readonly ITranslationProviderService _translationProviderService;
		private readonly ITranslationMemoryManagementService _tmManagementService;
		/// <summary>
		/// Overwritten on every execution, so it becomes null when nothing is selected.
		/// </summary>
		private ITranslationMemory _templateTm;

		public event EventHandler CanExecuteChanged;

		public ChooseServerBasedTmTemplateCommand(GeneralFileBasedViewModel vm, ITranslationProviderService translationProviderService, ITranslationMemoryManagementService tmManagementService, Func<bool> canExecute, Action<ITranslationMemory> postExecute = null)
		{
			_viewModel = vm;
			_canExecute = canExecute;
			_postExecute = postExecute;
			_translationProviderService = translationProviderService;
			_tmManagementService = tmManagementService;
		}

		public bool CanExecute(object parameter)
		{
			// A null predicate makes the command always executable.
			return _canExecute == null || _canExecute();
		}

		public void Execute(object parameter)
		{
			ChooseTm();

			// Receives the selected memory even when the permission check failed, because
			// _templateTm is assigned before that check.
			_postExecute?.Invoke(_templateTm);
		}

		private void ChooseTm()
		{
			_templateTm = FindTranslationMemory();
			// A null selection skips the permission and license checks.
			if (_templateTm == null)
			{
				return;
			}

			if (!CheckTemplateTmPermissions(out string errorMessage))
			{
				_viewModel.AddPageError(errorMessage);
				return;
			}

			// Runs only after the permission check succeeds.
			TranslationMemoryUtilities.CheckTuCountLicense(_templateTm);
		}

		private ITranslationMemory FindTranslationMemory()
		{
			var fittingTranslationMemories = _tmManagementService.SelectServerBasedTranslationMemoryList(null);
			// Handles both a null list and an empty list by returning null.
			return fittingTranslationMemories?.FirstOrDefault();
		}

		private bool CheckTemplateTmPermissions(out string errorMessage)
		{
			// Checks the "tm.view" permission using the provider credential store.
			if (!TranslationMemoryUtil.HasPermission(_templateTm, _translationProviderService.TranslationProviderCredentialStore, "tm.view", true))
			{
				errorMessage = StringResources.GeneralTranslationMemoryPropertiesControl_NoPermissionToViewTm;
				return false;
			}

			errorMessage = string.Empty;
			return true;
		}
	}
	#endregion
}
