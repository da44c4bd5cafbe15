/*
 * Wraps a plugin extension together with its command bar item attribute and exposes every place
 * the item can appear. Each location property reads fresh from the extension on every get. Most
 * come from auxiliary attributes declared on the extension; ribbon groups and context menus are
 * instead built by InternalLocationAttributeBuilder from integration-API attributes. Derived
 * descriptors override the virtual location properties to add entries, and override CreateInstance
 * to adapt the created object.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
    internal class AbstractPluginCommandBarItemDescriptor
    {
        private IExtension _extension;
        private AbstractCommandBarItemAttribute _attribute;

        public AbstractPluginCommandBarItemDescriptor(AbstractCommandBarItemAttribute attribute, IExtension extension)
        {
            _extension = extension;
            _attribute = attribute;
        }

        /// <summary>
        /// Takes the attribute from the extension itself. The as cast leaves
        /// CommandBarItemAttribute null when the extension attribute is not an
        /// AbstractCommandBarItemAttribute; ActionDescriptor avoids this by passing an adapted
        /// attribute through the other constructor.
        /// </summary>
        public AbstractPluginCommandBarItemDescriptor(IExtension extension)
            : this(extension.ExtensionAttribute as AbstractCommandBarItemAttribute, extension)
        {
        }

        public IExtension Extension
        {
            get { return _extension; }
        }

        public AbstractCommandBarItemAttribute CommandBarItemAttribute
        {
            get { return _attribute; }
        }

        public IEnumerable<MenuLocationAttribute> MenuLocationAttributes
        {
            get { return _extension.GetAuxiliaryExtensionAttributes<MenuLocationAttribute>(); }
        }

        public virtual IEnumerable<RibbonTabLocationAttribute> RibbonTabLocationAttributes
        {
            get { return _extension.GetAuxiliaryExtensionAttributes<RibbonTabLocationAttribute>(); }
        }
        /// <summary>
        /// Not read from the extension's auxiliary attributes directly: the builder converts the
        /// integration-API RibbonGroupAttribute declarations into RibbonGroupLocationAttribute
        /// instances.
        /// </summary>
        public virtual IEnumerable<RibbonGroupLocationAttribute> RibbonGroupsLocationAttributes
        {
            get
            {
                return InternalLocationAttributeBuilder.Instance.Build<RibbonGroupLocationAttribute, Garletor.Desktop.IntegrationApi.Extensions.RibbonGroupAttribute>(_extension);
            }
        }

        public ToolBarLocationAttribute[] ToolbarLocationAttributes
        {
            get
            { return _extension.GetAuxiliaryExtensionAttributes<ToolBarLocationAttribute>(); }
        }

        /// <summary>
        /// Built the same way from integration-API ActionAttribute declarations, giving
        /// ContextMenuLocationAttribute instances.
        /// </summary>
        public IEnumerable<ContextMenuLocationAttribute> ContextMenuLocationAttributes
        {
            get
            {
                return InternalLocationAttributeBuilder.Instance.Build<ContextMenuLocationAttribute, Garletor.Desktop.IntegrationApi.Extensions.ActionAttribute>(_extension);
            }
        }

        public RibbonApplicationMenuLocationAttribute[] RibbonApplicationMenuLocationAttributes
        {
            get { return _extension.GetAuxiliaryExtensionAttributes<RibbonApplicationMenuLocationAttribute>(); }
        }

        public virtual RibbonQuickAccessToolbarLocationAttribute[] RibbonQuickAccessToolbarLocationAttributes
        {
            get { return _extension.GetAuxiliaryExtensionAttributes<RibbonQuickAccessToolbarLocationAttribute>(); }
        }

        public virtual RibbonRightSideTabItemsToolbarLocationAttribute[] RibbonRightSideTabItemsToolbarLocationAttributes
        {
            get { return _extension.GetAuxiliaryExtensionAttributes<RibbonRightSideTabItemsToolbarLocationAttribute>(); }
        }

        /// <summary>
        /// Delegates to the extension; ActionDescriptor overrides it so that the result is an
        /// IAction.
        /// </summary>
        public virtual Object CreateInstance()
        {
            return _extension.CreateInstance();
        }
    }
}
