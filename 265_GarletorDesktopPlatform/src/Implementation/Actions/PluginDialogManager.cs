/*
 * Shows the plugin management dialog through the display service. When the dialog returns true and
 * its data reports that a restart is needed, it asks a yes/no question and restarts the studio on
 * Yes.
 */
using System.Windows.Forms;
using IWin32Window = System.Windows.Forms.IWin32Window;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
	internal class PluginDialogManager
	{
		private readonly IDisplayService _displayService;
		
		public PluginDialogManager(IDisplayService displayService)
		{
			_displayService = displayService;
		}

		public void ShowPluginManagementDialog(IWin32Window owner, IMessageService messageService, IStudio studio)
		{
			var pluginDialogData = new PluginDialogData();

			var result = _displayService.ShowDialog<IWindow<PluginDialogData>, PluginDialogData>(pluginDialogData);

			// A null or false dialog result skips the restart question.
			if (result.HasValue && result.Value && pluginDialogData.RequiresRestart)
			{
				var dialogResult = messageService.AskYesNoQuestion(StringResources.ManagePluginsAction_RestartQuestion);

				if (dialogResult == Buttons.Yes)
				{
					studio.Restart();
				}
			}
		}
	}
}
