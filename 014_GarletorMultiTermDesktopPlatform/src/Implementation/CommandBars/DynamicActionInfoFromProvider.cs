/*
 * Describes one dynamic action whose metadata comes from a provider rather than from an extension
 * attribute, and exposes the same members as the extension-based info. Id, name, description,
 * category, shortcut rule and target site are read from the metadata's DynamicActionAttribute on
 * each access. Shortcuts are stored and reset through the shared ActionService, keyed by this
 * object. The action instance is attached afterwards through the Action setter, and reading Action
 * before that throws.
 */
using System;
using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
    internal class DynamicActionInfoFromProvider : IDynamicActionInfo
    {
        private ActionService _actionService;
        private IDynamicActionMetaData _metaData;
        private IDynamicAction _action;

        public DynamicActionInfoFromProvider(ActionService actionService, IDynamicActionMetaData metaData)
        {
            _actionService = actionService;
            _metaData = metaData;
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
            get
            {
                return ActionAttribute.CanChangeShortcut;
            }
        }

        public System.Drawing.Icon Icon
        {
            // Provider metadata supplies no icon here, so this is always null.
            get { return null; }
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
            // A new context is built on every read from the attribute's target site type and id.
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
                // Only IDynamicAction instances can be stored; any other IAction value makes the
                // cast throw InvalidCastException.
                _action = (IDynamicAction)value;
            }
        }

        public void ResetShortcuts()
        {
            _actionService.ResetShortcuts(this);
        }

        /// <summary>
        /// Gives code in the same assembly the metadata object this info was built from.
        /// </summary>
        internal IDynamicActionMetaData MetaData
        {
            get { return _metaData; }
        }

        private DynamicActionAttribute ActionAttribute
        {
            get { return _metaData.DynamicActionAttribute; }
        }

        public override string ToString()
        {
            return Id;
        }
    }
}
