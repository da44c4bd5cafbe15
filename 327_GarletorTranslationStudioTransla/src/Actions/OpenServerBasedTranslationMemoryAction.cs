using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	/// <summary>
	/// Opens a memory on a translation memory server through the open server memory wizard: the memory picked is
	/// listed in the manager (its direction picked opened for maintenance) and selected in its explorer when the
	/// manager's view is open.
	/// </summary>
	internal class OpenServerBasedTranslationMemoryAction : AbstractAction
	{
		private readonly ITranslationMemoryManagementService _service;

		public OpenServerBasedTranslationMemoryAction(ITranslationMemoryManagementService service)
		{
			_service = service;
		}

		public override void Execute()
		{
			if (!(_service is TranslationMemoryManagementService service))
			{
				return;
			}
			ITranslationMemoryManagementObject translationMemory = service.OpenServerBasedTranslationMemory();
			ITranslationMemoryExplorer explorer = _service.TranslationMemoryManagerView?.TranslationMemoryExplorer;
			if (translationMemory != null && explorer != null)
			{
				explorer.SelectedManagementObject = translationMemory;
			}
		}
	}
}
