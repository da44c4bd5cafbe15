/*
 * Describes one dynamic action declared by a plugin extension. Its id, name, description,
 * category, shortcut rule and target site are read from the extension's DynamicActionAttribute on
 * every access rather than copied. Shortcut reads, writes and resets go to the shared
 * ActionService, with this info object as the key, so the stored keys live there. The action
 * instance is attached later through the Action setter. Until then IsActionCreated is false and
 * reading Action throws.
 */
using System;
using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
    internal class DynamicActionInfo : IDynamicActionInfo
    {
        private ActionService _actionService;
        private IExtension _extension;
        private IDynamicAction _action;

        public DynamicActionInfo(ActionService actionService, IExtension extension)
        {
            _actionService = actionService;
            _extension = extension;
        }

        public string Id
        {
            get { return ActionAttribute.Id; }
        }

        public string Name
        {
            get { return ActionAttribute.Name; }
        }

        public string Description
        {
            get { return ActionAttribute.Description; }
        }

        public System.Drawing.Icon Icon
        {
            get
            {
                // An action without an icon resource name gets null, and no plugin resource lookup
                // is made.
                if (ActionAttribute.Icon == null)
                {
                    return null;
                }

                return _extension.Plugin.GetPluginResource<System.Drawing.Icon>(ActionAttribute.Icon);
            }
        }

        public string Category
        {
            get { return ActionAttribute.Category; }
        }

        public bool CanChangeShortcuts
        {
            get 
            {
                return ActionAttribute.CanChangeShortcut;
            }
        }

        public System.Windows.Forms.Keys[] Shortcuts
        {
            get
            {
                return _actionService.GetShortcuts(this);
            }
            set 
            {
                _actionService.UpdateShortcuts(this, value);
            }
        }

        public IActionContext Context
        {
            // A new ActionContext is built on each read, from the attribute's target site type and
            // id.
            get { return new ActionContext(ActionAttribute.TargetCommandBarSiteType, ActionAttribute.TargetCommandBarSiteId); }
        }

        public bool IsActionCreated
        {
            get { return _action != null; }
        }

        public IAction Action
        {
            get 
            {
                if (_action == null)
                {
                    throw new InvalidOperationException("Dynamic action is not available.");
                }

                return _action;
            }
            set
            {
                // The cast means only IDynamicAction instances can be assigned; any other IAction
                // raises InvalidCastException.
                _action = (IDynamicAction)value;
            }
        }

        public void ResetShortcuts()
        {
            _actionService.ResetShortcuts(this);
        }

        protected DynamicActionAttribute ActionAttribute
        {
            // The extension passed to the constructor must carry a DynamicActionAttribute, or
            // every property that reads it throws InvalidCastException.
            get { return (DynamicActionAttribute)_extension.ExtensionAttribute; }
        }

        public override string ToString()
        {
            return Id;
        }
    }
}
