/*
 * Adapts an integration-API action extension to the platform's IActionInfo. Id, name, description
 * and icon are read from the extension's ActionAttribute on every access, and the category is the
 * owning plugin's name. Shortcut reads, writes and resets go to the ActionService with this object
 * as the key. The IAction itself is built only on the first read of Action.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;
using ActionAttribute = Garletor.Desktop.IntegrationApi.Extensions.ActionAttribute;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Integration
{
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "_lazyAction is disposed of, but not assigned in constructor")]
    internal class IntegrationActionInfo : IActionInfo
    {
        private ActionService _actionService;
        private IExtension _extension;
        private IAction _lazyAction;
        
        public IntegrationActionInfo(ActionService actionService, IExtension extension)
        {
            _actionService = actionService;
            _extension = extension;
        }

        public string Id => ActionAttribute.Id;

        public string Name => ActionAttribute.Name;

        public string Description => ActionAttribute.Description;

        public string Category => _extension.Plugin.Name;

        public bool CanChangeShortcuts => true;

        public Icon Icon
        {
            get
            {
                if (ActionAttribute.Icon == null)
                {
                    return null;
                }

                return _extension.Plugin.GetPluginResource<Icon>(ActionAttribute.Icon);
            }
        }

        public Keys[] Shortcuts
        {
            get { return _actionService.GetShortcuts(this); }
            set { _actionService.UpdateShortcuts(this, value); }
        }

        public IActionContext Context
        {
            get
            {
                return ContextFactory.GetActionContext(ActionAttribute.ContextByType);
            }
        }

        public bool IsActionCreated
        {
            get { return _lazyAction != null; }
        }

        public IAction Action
        {
            get
            {
                // The instance is created through ExtensionsFactory and initialised once with the
                // service's Window. IsActionCreated reports this without triggering creation. The
                // field is set before Init runs, so if Init throws, later reads return that
                // instance without calling Init again.
                if (_lazyAction == null)
                {
                    _lazyAction = ExtensionsFactory.Create<IAction>(_extension, null, true);
                    _lazyAction.Init(_actionService.Window);
                }
                return _lazyAction;
            }
        }

        public void ResetShortcuts()
        {
            _actionService.ResetShortcuts(this);
        }

        private ActionAttribute ActionAttribute
        {
            // Assumes the extension carries the integration ActionAttribute. Any other attribute
            // type makes this cast, and so most members, throw InvalidCastException.
            get { return (ActionAttribute) _extension.ExtensionAttribute; }
        }

        public override string ToString()
        {
            return Id;
        }
    }
}
