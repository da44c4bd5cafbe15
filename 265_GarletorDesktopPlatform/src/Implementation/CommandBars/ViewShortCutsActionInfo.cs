/*
 * Describes a view as an action under the window category so that shortcuts can be assigned to it.
 * The select-view action itself is built only when first requested, using the window, event
 * aggregator and message service captured at construction.
 */
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.Actions;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    internal class ViewShortCutsActionInfo : IActionInfo
    {
        private readonly IView _view;
        private readonly IStudioWindow _studioWindow;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMessageService _messageService;
        /// <summary>
        /// Null until Action is first read, and stays null if only the metadata is used.
        /// </summary>
        private IAction _action;

        public ViewShortCutsActionInfo(IView view, IStudioWindow studioWindow, IEventAggregator eventAggregator, IMessageService messageService)
        {
            _view = view;
            _studioWindow = studioWindow;
            _eventAggregator = eventAggregator;
            _messageService = messageService;
        }

        public string Id
        {
            get { return _view.Id; }
        }

        public string Name
        {
            get { return _view.Name; }
        }

        public string Description
        {
            get { return _view.Description; }
        }

        public string Category
        {
            get
            {
                return StringResources.Category_Window;
            }
        }

        public bool CanChangeShortcuts
        {
            get { return true; }
        }

        public IActionContext Context
        {
            get
            {
                // Returns a new context on each read, with an Unknown site type and no second
                // value.
                return new ActionContext(Garletor.Platform.Interfaces.CommandBars.PluginTargetCommandBarSiteType.Unknown, null);
            }
        }

        /// <summary>
        /// Checks the cached field without forcing creation, so callers can ask before the action
        /// is built.
        /// </summary>
        public bool IsActionCreated
        {
            get { return _action != null; }
        }

        public IAction Action
        {
            get
            {
                // Builds the SelectViewAction on first read and caches it; later reads return that
                // same instance.
                return _action ?? (_action = new SelectViewAction(_studioWindow, _view, _eventAggregator, _messageService));
            }
        }

        public Icon Icon
        {
            get { return _view.Icon; }
        }

        public bool VisibleToUsers
        {
            get { return true; }
        }
    }
}
