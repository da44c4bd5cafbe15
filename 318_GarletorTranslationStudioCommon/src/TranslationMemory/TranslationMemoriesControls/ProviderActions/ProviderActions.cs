/*
 * Runs import and export on a translation memory's management object, acting only when it has
 * exactly one language direction. Import passes the studio window's native window to that
 * direction, while export takes no window. Export does nothing for a null object; Import requires
 * a non-null one.
 */
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.ProviderActions
{
	public class ProviderActions : IProviderActions
	{
		private readonly IStudioWindow _studioWindow;
		
		public ProviderActions(IStudioWindow studioWindow)
		{
			_studioWindow = studioWindow;
		}

		public void Import(ITranslationMemoryManagementObject tmManagementObject)
		{
			// Zero or several directions leave the call a no-op.
			if (tmManagementObject.LanguageDirections.Length == 1)
			{
				tmManagementObject.LanguageDirections[0].Import(_studioWindow.NativeWindow);
			}
		}

		public void Export(ITranslationMemoryManagementObject tmManagementObject)
		{
			if (tmManagementObject?.LanguageDirections.Length == 1)
			{
				tmManagementObject.LanguageDirections[0].Export();
			}
		}
	}
}
