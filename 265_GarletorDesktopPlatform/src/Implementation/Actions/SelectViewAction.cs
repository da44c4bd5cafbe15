using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
    /// <summary>
    /// Makes a view the window's active view (the view's shortcut and its entry in the view
    /// menus). A failure to switch is shown to the user, not thrown.
    /// </summary>
    internal class SelectViewAction : AbstractAction
    {
        private readonly IStudioWindow _window;
        private readonly IView _view;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMessageService _messageService;

        public SelectViewAction(IStudioWindow window, IView view, IEventAggregator eventAggregator, IMessageService messageService)
        {
            _window = window;
            _view = view;
            _eventAggregator = eventAggregator;
            _messageService = messageService;
            Text = view.Name;
            ToolTipText = view.Description;
        }

        public override void Execute()
        {
            try
            {
                _window.ActiveView = _view;
            }
            catch (InvalidOperationException e)
            {
                _messageService.ShowError(e.Message);
            }
        }
    }
}
