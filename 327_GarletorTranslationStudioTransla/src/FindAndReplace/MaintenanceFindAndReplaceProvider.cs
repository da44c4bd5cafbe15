using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common.FindAndReplace;

namespace Garletor.TranslationStudio.TranslationMemoryManager.FindAndReplace
{
	/// <summary>
	/// Finds and replaces in the grid of the manager's active maintenance session; a replacement is the unit's
	/// pending edit.
	/// </summary>
	internal class MaintenanceFindAndReplaceProvider : AbstractFindAndReplaceProvider
	{
		private readonly ITranslationMemoryManagementService _service;

		public MaintenanceFindAndReplaceProvider(ITranslationMemoryManagementService service)
		{
			_service = service;
		}

		protected override SideBySideEditor GetActiveSideBySideEditor()
		{
			return (_service.ActiveMaintenanceSession?.GetControl() as MaintenanceTranslationMemoryControl)?.SideBySideEditor;
		}
	}
}
