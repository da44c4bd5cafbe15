/*
 * Wraps a plugin extension and its command-bar attribute so callers can read where the item goes.
 * The target site comes from the attribute, while menu, ribbon, context-menu and toolbar
 * placements come from auxiliary attributes on the extension or from
 * InternalLocationAttributeBuilder. Every location property is recomputed on each read, and
 * nothing is cached. Subclasses override the virtual properties to append user customization and
 * override CreateInstance to change how the plugin object is built.
 */
using System.Collections.Generic;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using AbstractCommandBarItemAttribute = Garletor.Desktop.Platform.CommandBars.AbstractCommandBarItemAttribute;
using ActionAttribute = Garletor.Desktop.IntegrationApi.Extensions.ActionAttribute;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal class AbstractPluginCommandBarItemDescriptor
	{
		public AbstractPluginCommandBarItemDescriptor(AbstractCommandBarItemAttribute attribute, IExtension extension)
		{
			Extension = extension;
			CommandBarItemAttribute = attribute;
		}

		/// <summary>
		/// The as cast yields null when the extension's attribute is not a command-bar attribute,
		/// so CommandBarItemAttribute is null and the two site properties below throw
		/// NullReferenceException when read.
		/// </summary>
		public AbstractPluginCommandBarItemDescriptor(IExtension extension)
			: this(extension.ExtensionAttribute as AbstractCommandBarItemAttribute, extension)
		{
		}

		public IExtension Extension { get; }

		public AbstractCommandBarItemAttribute CommandBarItemAttribute { get; }

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => CommandBarItemAttribute.TargetCommandBarSiteType;

		public string TargetCommandBarSiteId => CommandBarItemAttribute.TargetCommandBarSiteId;

		public IEnumerable<MenuLocationAttribute> MenuLocationAttributes => Extension.GetAuxiliaryExtensionAttributes<MenuLocationAttribute>();

		public virtual IEnumerable<RibbonTabLocationAttribute> RibbonTabLocationAttributes => Extension.GetAuxiliaryExtensionAttributes<RibbonTabLocationAttribute>();

		/// <summary>
		/// InternalLocationAttributeBuilder builds these with RibbonGroupAttribute as the target
		/// type instead of reading them as auxiliary attributes, and a new sequence is produced on
		/// every read.
		/// </summary>
		public virtual IEnumerable<RibbonGroupLocationAttribute> RibbonGroupsLocationAttributes => InternalLocationAttributeBuilder.Instance
			.Build<RibbonGroupLocationAttribute, RibbonGroupAttribute>(Extension);

		/// <summary>
		/// The same builder is used with ActionAttribute as the target type; this property is not
		/// virtual, so subclasses cannot add customized context-menu locations.
		/// </summary>
		public IEnumerable<ContextMenuLocationAttribute> ContextMenuLocationAttributes => InternalLocationAttributeBuilder.Instance
			.Build<ContextMenuLocationAttribute, ActionAttribute>(Extension);

		public RibbonApplicationMenuLocationAttribute[] RibbonApplicationMenuLocationAttributes => Extension.GetAuxiliaryExtensionAttributes<RibbonApplicationMenuLocationAttribute>();

		public virtual RibbonQuickAccessToolbarLocationAttribute[] RibbonQuickAccessToolbarLocationAttributes => Extension.GetAuxiliaryExtensionAttributes<RibbonQuickAccessToolbarLocationAttribute>();

		public virtual RibbonRightSideTabItemsToolbarLocationAttribute[] RibbonRightSideTabItemsToolbarLocationAttributes =>
			Extension.GetAuxiliaryExtensionAttributes<RibbonRightSideTabItemsToolbarLocationAttribute>();

		/// <summary>
		/// By default the extension creates the object; PluginRibbonGroupDescriptor overrides this,
		/// and PluginMenu, PluginRibbonGroup and PluginRibbonTab call it once in their
		/// constructors.
		/// </summary>
		public virtual object CreateInstance()
		{
			return Extension.CreateInstance();
		}
	}
}
