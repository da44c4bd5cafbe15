/*
 * Presents external action metadata as an internal IActionInfo, reading its fields on demand and
 * creating the real action only when it is first requested. On that first request the action type
 * is resolved from the plug-in container, wrapped in PublicActionAdapter, given metadata and
 * initialised; the same instance is then reused.
 */
using System.Drawing;
using MideLix.API.UI;
using MideLix.API.UI.Action;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Adapters
{
    internal class PublicActionInfo : IActionInfo
    {
        private readonly MideLix.API.UI.Action.IActionMetaData _external;
        private readonly IPluginContainer _container;
        private CommandBars.IAction _lazyAction;

        public PublicActionInfo(MideLix.API.UI.Action.IActionMetaData external, IPluginContainer container)
        {
            _external = external;
            _container = container;
        }

        public string Id => _external.Id;

        public string Name => _external.Text;

        /// <summary>
        /// The icon is loaded from the action type's assembly resources on every read, with the
        /// plug-in icon as fallback when loading fails.
        /// </summary>
        public Icon Icon => PublicConverter.IconFromStream(_external.ActionType.Assembly, _external.Icon);

        public string Category => _external.Category;

        public bool VisibleToUsers => true;

        public string Description => _external.TooltipText;

        public bool CanChangeShortcuts => true;

        /// <summary>
        /// A new context is built on each read; an unmapped target site type makes
        /// InternalTargetSite throw.
        /// </summary>
        public IActionContext Context => new ActionContext(InternalTargetSite(_external.TargetSiteType), _external.TargetSiteId);

        public bool IsActionCreated => _lazyAction != null;

        public CommandBars.IAction Action
        {
            get
            {
                if (_lazyAction == null)
                {
                    // The container must return an object implementing the external IAction, or
                    // this cast throws InvalidCastException.
                    _lazyAction = new PublicActionAdapter((MideLix.API.UI.Action.IAction)_container.GetInstance(_external.ActionType));
                    (_lazyAction as AbstractAction).SetMetaData(new PublicActionMetaDataAdapter(_external, null));
                    _lazyAction.Init();
                }
                return _lazyAction;
            }
        }

        /// <summary>
        /// Maps UiControl and General to themselves and FileType to FileFormat; any other value
        /// throws NotSupportedException.
        /// </summary>
        private static PluginTargetCommandBarSiteType InternalTargetSite(TargetSiteType targetSiteType)
        {
            PluginTargetCommandBarSiteType convertedSite;
            switch (targetSiteType)
            {
                case TargetSiteType.UiControl:
                    convertedSite = PluginTargetCommandBarSiteType.UiControl;
                    break;
                case TargetSiteType.General:
                    convertedSite = PluginTargetCommandBarSiteType.General;
                    break;
                case TargetSiteType.FileType:
                    convertedSite = PluginTargetCommandBarSiteType.FileFormat;
                    break;
                default:
                    throw new System.NotSupportedException();
            }

            return convertedSite;
        }
    }
}
