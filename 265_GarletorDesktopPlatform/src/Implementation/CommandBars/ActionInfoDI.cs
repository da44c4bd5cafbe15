/*
 * Presents an action's metadata as IActionInfo. Each descriptive property reads straight through
 * to the metadata. The action object itself is resolved from the DI container, but only when
 * Action is first read.
 */
namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
	using System.Drawing;
	using Garletor.Desktop.Platform.CommandBars;
	using Garletor.Platform.Interfaces.CommandBars;
	using Garletor.Platform.Interfaces.DI;

	internal class ActionInfoDI : IActionInfo
    {
        private readonly IActionMetaData _actionMetaData;
        private IAction _lazyAction;
        private readonly IContainer _container;

        public string Id => _actionMetaData.Id;

        public string Name => _actionMetaData.Text;

        public string Description => _actionMetaData.TooltipText;

        public string Category => _actionMetaData.Category;

        public bool CanChangeShortcuts =>  _actionMetaData.CanChangeShortcut;

        /// <summary>
        /// Each read builds a new ActionContext from the metadata's target site type and site id.
        /// </summary>
        public IActionContext Context => new ActionContext(_actionMetaData.TargetCommandBarSiteType, _actionMetaData.TargetCommandBarSiteId);

        /// <summary>
        /// Stays false until Action has been read at least once.
        /// </summary>
        public bool IsActionCreated => _lazyAction != null;

        public IAction Action
        {
            get
            {
                // On the first read, the metadata's action type is resolved from the container,
                // the metadata is attached, and Init is called. Later reads return that same
                // instance.
                if (_lazyAction == null)
                {
                    _lazyAction = (IAction)_container.GetInstance(_actionMetaData.ActionType);
                    (_lazyAction as AbstractAction).SetMetaData(_actionMetaData);
                    _lazyAction.Init();
                }
                return _lazyAction;
            }
        }

        public Icon Icon => _actionMetaData.Icon;

        public bool VisibleToUsers => _actionMetaData.VisibleToUsers;

        public override string ToString() => Id;

        public ActionInfoDI(IActionMetaData actionMetaData, IContainer container)
        {
            _actionMetaData = actionMetaData;
            _container = container;
        }
    }
}
