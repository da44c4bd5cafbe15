using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
	public delegate void MaintenanceSessionEventHandler(IMaintenanceSession session);
	/// <summary>
	/// A handler sets cancel to true to stop the session action.
	/// </summary>
	public delegate void MaintenanceSessionCancelEventHandler(IMaintenanceSession session, ref bool cancel);
}
