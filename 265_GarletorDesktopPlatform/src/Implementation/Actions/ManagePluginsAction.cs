/*
 * Shows the plugin management dialog and, when the dialog reports that plugin changes need a
 * restart, asks the user whether to restart the application now.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
    internal class ManagePluginsAction : AbstractAction
    {
        private readonly IDisplayService _displayService;
        private readonly IStudio _studio;
        private readonly IMessageService _messageService;

        public ManagePluginsAction(IDisplayService displayService, IStudio studio, IMessageService messageService)
        {
            _displayService = displayService;
            _studio = studio;
            _messageService = messageService;
        }

        /// <summary>
        /// Performs the action
        /// </summary>
        public override void Execute()
        {
            // The same data instance is passed to the dialog and read afterwards, so
            // RequiresRestart reflects what happened while the dialog was open.
            var data = new PluginDialogData();
            var result = _displayService.ShowDialog<IWindow<PluginDialogData>, PluginDialogData>(data);
            // Any result other than true skips the prompt, and so does a true result when
            // RequiresRestart was not set.
            if (result == true && data.RequiresRestart)
            {
                // Only the Primary button restarts the application; any other answer leaves it
                // running.
                if (_messageService.AskYesNoQuestion(StringResources.ManagePluginsAction_RestartQuestion) == Buttons.Primary)
                {
                    _studio.Restart();
                }
            }
        }
    }
}
