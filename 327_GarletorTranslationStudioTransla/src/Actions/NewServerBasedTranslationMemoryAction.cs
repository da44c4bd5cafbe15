using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	/// <summary>
	/// Creates a new memory on a translation memory server through the manager's server memory creation wizard; the
	/// memory the wizard made is listed in the manager and selected in its explorer when the manager's view is open.
	/// What goes wrong with the server is reported through the exception handling service.
	/// </summary>
	internal class NewServerBasedTranslationMemoryAction : AbstractAction
	{
		private readonly ITranslationMemoryManagementService _service;
		private readonly IExceptionHandlingService _exceptionHandlingService;

		public NewServerBasedTranslationMemoryAction(ITranslationMemoryManagementService service, IExceptionHandlingService exceptionHandlingService)
		{
			_service = service;
			_exceptionHandlingService = exceptionHandlingService;
		}

		public override void Execute()
		{
			try
			{
				ITranslationMemoryManagementObject translationMemory = _service.CreateServerBasedTranslationMemory(null, null);
				ITranslationMemoryExplorer explorer = _service.TranslationMemoryManagerView?.TranslationMemoryExplorer;
				if (translationMemory != null && explorer != null)
				{
					explorer.SelectedManagementObject = translationMemory;
				}
			}
			catch (Exception ex)
			{
				_exceptionHandlingService.HandleException(ex);
			}
		}
	}
}
