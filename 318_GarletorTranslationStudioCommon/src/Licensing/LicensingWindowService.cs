using Garletor.Desktop.Platform.Services.Licensing;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.TranslationStudio.Common.Licencing.View;

namespace Garletor.TranslationStudio.Common.Licensing
{
	/// <summary>
	/// Shows the licensing window (the subscription and perpetual licence tabs) where the licensing service opens its dialog.
	/// </summary>
	internal class LicensingWindowService : ILicensingWindowService
	{
		private readonly IDisplayService _displayService;

		public LicensingWindowService(IDisplayService displayService)
		{
			_displayService = displayService;
		}

		public void ShowLicensingWindow()
		{
			_displayService.ShowDialog<IWindow<LicensingWindowData>, LicensingWindowData>(new LicensingWindowData());
		}
	}
}
