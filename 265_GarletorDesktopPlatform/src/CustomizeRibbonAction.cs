/*
 * Opens the ribbon customization dialog as a modal window owned by the studio's default owner
 * window. The registry, the user settings and the origin of the request are passed to the factory
 * that builds the dialog.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform
{
	internal class CustomizeRibbonAction : AbstractAction, IOriginAwareAction
	{
		private readonly IInternalUIFactory _internalUIFactory;
		private readonly IStudioWindow _studioWindow;
		private readonly IUserSettingsService _userSettingsService;
		private readonly ICommandBarRegistry _commandBarRegistry;

		public CustomizeRibbonAction(IInternalUIFactory internalUIFactory, IStudioWindow studioWindow, IUserSettingsService userSettingsService, ICommandBarRegistry commandBarRegistry)
		{
			_internalUIFactory = internalUIFactory;
			_studioWindow = studioWindow;
			_userSettingsService = userSettingsService;
			_commandBarRegistry = commandBarRegistry;
		}

		public override void Execute()
		{
			// The parameterless entry point treats the request as coming from the toolbar.
			Execute(ActionOrigin.Toolbar);
		}

		public void Execute(ActionOrigin origin)
		{
			// The using block disposes the dialog once ShowDialog returns, whether it closes
			// normally or throws.
			using (var customizeRibbonDialog = _internalUIFactory.CreateCustomizeRibbonDialog(_studioWindow, _commandBarRegistry, _userSettingsService, origin))
			{
				customizeRibbonDialog.ShowDialog(_studioWindow.DefaultOwnerWindow);
			}
		}
	}
}
