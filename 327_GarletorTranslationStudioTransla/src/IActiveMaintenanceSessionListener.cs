using System;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// Tells its subscribers which maintenance session was active before and which is now, each time the active
	/// session changes.
	/// </summary>
	internal interface IActiveMaintenanceSessionListener
	{
		event EventHandler<ActiveMaintenanceSessionChangedEventArgs> ActiveMaintenanceSessionChanged;
	}
}
