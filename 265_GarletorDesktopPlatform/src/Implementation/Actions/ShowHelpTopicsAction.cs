/*
 * Opens context help for the window's active view, asking the injected help service to show that
 * view's help topic.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
    /// <summary>
    /// Opens the help on the topic of the active view (F1).
    /// </summary>
    internal class ShowHelpTopicsAction : AbstractAction
    {
        private readonly IStudioWindow _window;
        private readonly IHelpService _helpService;

        public ShowHelpTopicsAction(IStudioWindow window, IHelpService helpService)
        {
            _window = window;
            _helpService = helpService;
        }

        public override void Execute()
        {
            // With no active view, the null-conditional makes the topic passed to ShowContextHelp
            // null.
            _helpService.ShowContextHelp(_window.ActiveView?.HelpTopic);
        }
    }
}
