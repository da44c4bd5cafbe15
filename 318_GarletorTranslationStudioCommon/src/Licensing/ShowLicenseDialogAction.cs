/*
 * A command-bar action that, when executed, asks the licensing service given to its constructor to
 * show the license dialog, and does nothing else.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Common.Licensing
{
	internal class ShowLicenseDialogAction: AbstractAction
	{
		private readonly ILicensingService _licensingService;

		public ShowLicenseDialogAction(ILicensingService licensingService)
		{
			_licensingService = licensingService;
		}

		public override void Execute()
		{
			_licensingService.ShowLicenseDialog();
		}
	}
}
