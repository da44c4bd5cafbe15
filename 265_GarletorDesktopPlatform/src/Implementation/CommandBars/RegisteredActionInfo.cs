using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using SimpleInjector;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    /// <summary>
    /// Describes an action registered in the container from the ActionAttribute on its class; the
    /// action itself is made by the container the first time it is asked for.
    /// </summary>
    internal class RegisteredActionInfo : IActionInfo
    {
        private readonly DependencyMetadata<IAction> _metaData;
        private readonly ActionAttribute _actionAttribute;
        private IAction _lazyAction;

        public RegisteredActionInfo(DependencyMetadata<IAction> metaData, ActionAttribute actionAttribute)
        {
            _metaData = metaData;
            _actionAttribute = actionAttribute;
        }

        public string Id => _actionAttribute.Id;

        public string Name => _actionAttribute.Name;

        public string Description => _actionAttribute.Description;

        public string Category => _actionAttribute.Category;

        public bool CanChangeShortcuts => _actionAttribute.CanChangeShortcut;

        public bool VisibleToUsers => _actionAttribute.VisibleToUsers;

        /// <summary>
        /// A container action has no plug-in to load an icon resource from, so it has no icon here.
        /// </summary>
        public Icon Icon => null;

        public IActionContext Context => new ActionContext(_actionAttribute.TargetCommandBarSiteType, _actionAttribute.TargetCommandBarSiteId);

        public bool IsActionCreated => _lazyAction != null;

        public IAction Action
        {
            get
            {
                if (_lazyAction == null)
                {
                    _lazyAction = _metaData.GetInstance();
                    // The attribute gives the action its identity and texts, as an extension's
                    // attribute gives those of a plug-in's action.
                    if (_lazyAction is AbstractAction abstractAction)
                    {
                        abstractAction.Id = abstractAction.Id ?? _actionAttribute.Id;
                        abstractAction.Text = abstractAction.Text ?? _actionAttribute.Name;
                        abstractAction.ToolTipText = abstractAction.ToolTipText ?? _actionAttribute.Description;
                    }
                    _lazyAction.Init();
                }

                return _lazyAction;
            }
        }

        public override string ToString()
        {
            return Id;
        }
    }
}
