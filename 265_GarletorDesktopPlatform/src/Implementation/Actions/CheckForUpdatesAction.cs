/*
 * Runs an update check when the user invokes the action, handing the injected update service the
 * Check client parameters; the action keeps no state besides that service.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.Services.Updater;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
    /// <summary>
    /// Checks for a product update on the user's request.
    /// </summary>
    internal class CheckForUpdatesAction : AbstractAction
    {
        private readonly IUpdateService _updateService;

        public CheckForUpdatesAction(IUpdateService updateService)
        {
            _updateService = updateService;
        }

        public override void Execute()
        {
            // Each run passes the same Check parameters.
            _updateService.CheckForUpdate(UpdateClientParameters.Check);
        }
    }
}
