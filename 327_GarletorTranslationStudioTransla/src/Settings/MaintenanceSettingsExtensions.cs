using System.ComponentModel;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Settings
{
	/// <summary>
	/// Holds back the maintenance settings' change events while the maintenance settings page writes them, so that
	/// their listeners are told of the changes once, when the page has written them all (the settings group's
	/// editing: its changes are raised when the editing ends).
	/// </summary>
	internal static class MaintenanceSettingsExtensions
	{
		public static void SuspendEvents(this ITranslationMemoryMaintenanceSettings settings)
		{
			((IEditableObject)settings).BeginEdit();
		}

		public static void ResumeEvents(this ITranslationMemoryMaintenanceSettings settings)
		{
			((IEditableObject)settings).EndEdit();
		}
	}
}
