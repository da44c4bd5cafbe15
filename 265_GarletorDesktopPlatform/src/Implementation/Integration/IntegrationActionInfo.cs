/*
 * Wraps a plug-in extension as an action description, building the action attribute and the action
 * each on first use and then caching them. Id is read straight from the extension's own attribute.
 * The other descriptive properties read the action attribute. When the builder yields no action
 * attribute, one is made from the extension's id, name and description.
 */
using System.Drawing;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.Integration
{
    /// <summary>
    /// An action a plug-in declares through the integration API: the platform's action attribute
    /// and the action are built from the extension by the integration API's builders.
    /// </summary>
    internal class IntegrationActionInfo : IActionInfo
    {
        private readonly IExtension _extension;
        private ActionAttribute _lazyAttribute;
        private IAction _lazyAction;

        public IntegrationActionInfo(IExtension extension)
        {
            _extension = extension;
        }

        /// <summary>
        /// The builder is called with null and false. If it returns null, a plain ActionAttribute
        /// is used, so Category, Icon and the other fields keep ActionAttribute's defaults. That
        /// fallback is never null, so the attribute is built only once.
        /// </summary>
        private ActionAttribute Attribute => _lazyAttribute ?? (_lazyAttribute = ExtensionsFactory.Create<ActionAttribute>(_extension, null, false) ?? new ActionAttribute { Id = _extension.ExtensionAttribute.Id, Name = _extension.ExtensionAttribute.Name, Description = _extension.ExtensionAttribute.Description });

        public string Id => _extension.ExtensionAttribute.Id;

        public string Name => Attribute.Name;

        public string Description => Attribute.Description;

        public string Category => Attribute.Category;

        public bool CanChangeShortcuts => Attribute.CanChangeShortcut;

        public bool VisibleToUsers => Attribute.VisibleToUsers;

        /// <summary>
        /// A new ActionContext is made on every read, from the attribute's target site type and id.
        /// </summary>
        public IActionContext Context => new ActionContext(Attribute.TargetCommandBarSiteType, Attribute.TargetCommandBarSiteId);

        /// <summary>
        /// True only after Action has been read and the factory returned a non-null action.
        /// </summary>
        public bool IsActionCreated => _lazyAction != null;

        public IAction Action
        {
            get
            {
                // If the factory returns null, nothing is cached and the next read tries again.
                // Init runs once for each action that is created.
                if (_lazyAction == null)
                {
                    _lazyAction = ExtensionsFactory.Create<IAction>(_extension);
                    _lazyAction?.Init();
                }
                return _lazyAction;
            }
        }

        /// <summary>
        /// The resource is looked up on every read. With no icon name, the result is null and the
        /// plug-in is not asked.
        /// </summary>
        public Icon Icon => Attribute.Icon == null ? null : _extension.Plugin.GetPluginResource<Icon>(Attribute.Icon);

        public override string ToString()
        {
            return Id;
        }
    }
}
