using Garletor.Desktop.Platform.Services;
using Garletor.DesktopLicensing;

namespace Garletor.Desktop.Platform.Licensing
{
	/// <summary>
	/// Opens the online help on the licensing step the user is at.
	/// </summary>
	internal class LicensingHelpProvider : ILicensingHelpProvider
	{
		private readonly IHelpService _helpService;

		public LicensingHelpProvider(IHelpService helpService)
		{
			_helpService = helpService;
		}

		public void ShowHelp(LicensingHelpIDs LicensingHelpID)
		{
			_helpService.ShowContextHelp("Licensing_" + LicensingHelpID);
		}
	}
}
