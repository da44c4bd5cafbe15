/*
 * Describes one static action contributed by a plugin extension, for the action service. Its id,
 * name, category, icon and target site are read from the extension's StaticActionAttribute.
 * Shortcut storage is delegated to ActionService, keyed by this object. The runnable StaticAction
 * is built the first time Action is read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
    internal class StaticActionInfo: IActionInfo
    {
        private ActionService _actionService;
        private IExtension _extension;
        private IAction _lazyAction;
        private StaticActionDescriptor _descriptor;

        public StaticActionInfo(ActionService actionService, IExtension extension)
        {
            _actionService = actionService;          
            _extension = extension;
            
            // The descriptor is built once here and later handed to the StaticAction, so both read
            // the same extension data.
            _descriptor = new StaticActionDescriptor(_extension);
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

        public string Category
        {
            get { return ActionAttribute.Category; }
        }

        public bool CanChangeShortcuts
        {
            get { return ActionAttribute.CanChangeShortcut; }
        }

        public Icon Icon
        {
            get
            {
                // A null icon name returns null without touching the plugin. Otherwise the name is
                // looked up as a plugin resource on every read.
                if (ActionAttribute.Icon == null)
                {
                    return null;
                }
                else
                {
                    return _extension.Plugin.GetPluginResource<Icon>(ActionAttribute.Icon);
                }
            }
        }

        public Keys[] Shortcuts
        {
            // Shortcuts live in the action service and are keyed by this info object, so get, set
            // and reset all go through it.
            get { return _actionService.GetShortcuts(this); }
            set { _actionService.UpdateShortcuts(this, value); }
        }

        public IActionContext Context
        {
            // A new ActionContext is created on every read.
            get { return new ActionContext(ActionAttribute.TargetCommandBarSiteType, ActionAttribute.TargetCommandBarSiteId); }
        }

        public bool IsActionCreated
        {
            get { return _lazyAction != null; }
        }

        public IAction Action
        {
            get
            {
                if (_lazyAction == null)
                {
                    // The service's window is cast to the concrete StudioWindow because
                    // StaticAction needs its ConditionInitializer. IsActionCreated turns true from
                    // here on.
                    _lazyAction = new StaticAction((StudioWindow) _actionService.Window, _descriptor);
                    _lazyAction.Init(_actionService.Window);
                }

                return _lazyAction;
            }
        }

        public void ResetShortcuts()
        {
            _actionService.ResetShortcuts(this);
        }

        private StaticActionAttribute ActionAttribute
        {
            // Every metadata property depends on this cast, so the extension's attribute must be a
            // StaticActionAttribute.
            get { return (StaticActionAttribute) _extension.ExtensionAttribute; }
        }

        public override string ToString()
        {
            return Id;
        }
    }
}
