/*
 * Describes an action extension for the command bars. The constructor normalises whatever action
 * attribute the extension carries into a platform ActionAttribute and caches its id, name and
 * description. Creation always yields an IAction. The quick access toolbar and ribbon group
 * locations merge the declared locations with ones the user added, looked up in user settings by
 * the action Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
    internal class ActionDescriptor : AbstractPluginCommandBarItemDescriptor
    {
        private string _id;
        private string _name;
        private string _description;

        internal ActionDescriptor(IExtension extension) : base(AdaptActionAttribute(extension), extension)
        {
            this._id = CommandBarItemAttribute.Id;
            this._name = CommandBarItemAttribute.Name;
            this._description = CommandBarItemAttribute.Description;
        }

        /// <summary>
        /// Called from the base constructor initializer, where no instance members are available,
        /// hence static. A platform ActionAttribute passes through unchanged. An integration-API
        /// ActionAttribute is translated: the target command bar site comes from the action context
        /// resolved for its ContextByType, and the category comes from the plugin name. Any other
        /// attribute type throws ArgumentException.
        /// </summary>
        private static ActionAttribute AdaptActionAttribute(IExtension extension)
        {
            ExtensionAttribute extensionAttribute = extension.ExtensionAttribute;
            if (extensionAttribute is ActionAttribute)
            {
                return (ActionAttribute)extensionAttribute;
            }

            var attribute = extensionAttribute as Garletor.Desktop.IntegrationApi.Extensions.ActionAttribute;
            if (attribute != null)
            {
                IActionContext ctx = ContextFactory.GetActionContext(attribute.ContextByType);
                // The layout attribute is optional. With none, Size becomes (ActionSize)0;
                // otherwise the layout's DisplayType value is cast directly to ActionSize.
                var actionLayout = extension.ExtensionType.GetAttributes<Garletor.Desktop.IntegrationApi.Extensions.ActionLayoutAttribute>().FirstOrDefault();

                return new Platform.CommandBars.ActionAttribute()
                {
                    CanChangeShortcut = true,
                    Category = extension.Plugin.Name,
                    Description = attribute.Description,
                    Icon = attribute.Icon,
                    Id = attribute.Id,
                    Name = attribute.Name,
                    TargetCommandBarSiteId = ctx.TargetCommandBarSiteId,
                    TargetCommandBarSiteType = ctx.TargetCommandBarSiteType,
                    Size = (ActionSize)(actionLayout == null ? 0 : actionLayout.DisplayType)
                };
            }

            throw new ArgumentException("Unknown action attribute type: " + extensionAttribute.GetType());
        }

        public string Id
        {
            get { return this._id; }
        }

        public string Name
        {
            get { return this._name; }
        }

        public string Description
        {
            get { return this._description; }
        }

        /// <summary>
        /// The extension's own instance is returned when it already implements IAction; otherwise
        /// ExtensionsFactory is asked for an IAction built from the extension.
        /// </summary>
        public override object CreateInstance()
        {
            object obj = Extension.CreateInstance();
            if (obj is IAction)
            {
                return (IAction)obj;
            }
            else
            {
                return ExtensionsFactory.Create<IAction>(Extension, null, true);
            }
        }

        public override RibbonQuickAccessToolbarLocationAttribute[] RibbonQuickAccessToolbarLocationAttributes
        {
            get
            {
                // Copied to a list so the user's entry can be appended without touching the base
                // result.
                var attributes = base.RibbonQuickAccessToolbarLocationAttributes.ToList();
                // GetSetting yields a single location for this Id, which is added as one entry;
                // null means the user added none.
                var userAdded = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationQATSettingsGroup>("Ribbon.QAT.Locations").GetSetting(Id);
                if (userAdded != null)
                {
                    attributes.Add(userAdded);
                }

                return attributes.ToArray();
            }
        }

        public override IEnumerable<RibbonGroupLocationAttribute> RibbonGroupsLocationAttributes
        {
            get
            {
                var attributes = base.RibbonGroupsLocationAttributes.ToList();
                // Unlike the QAT setting, this one yields a collection of group locations for the
                // Id, which is appended with AddRange.
                var userAdded = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationActionsSettingsGroup>("Ribbon.Actions.Locations").GetSetting(Id);
                if (userAdded != null)
                {
                    attributes.AddRange(userAdded);
                }

                return attributes.ToArray();
            }
        }
    }
}
