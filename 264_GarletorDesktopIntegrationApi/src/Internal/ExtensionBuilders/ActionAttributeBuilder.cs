/*
 * Turns the integration API's action attribute into the platform's command-bar action attribute:
 * descriptive fields are copied from the extension's attribute, while the target command-bar site
 * comes from an action context looked up by the attribute's context type.
 */
using Garletor.Core.PluginFramework; 
using Garletor.Core.PluginFramework.Integration; 
using Garletor.Desktop.IntegrationApi.Extensions; 
using Garletor.Desktop.Platform.CommandBars; 
using Garletor.Desktop.Platform.CommandBars.Extensions; 

namespace Garletor.Desktop.IntegrationApi.Internal.ExtensionBuilders
{ 
    [ExtensionBuilder(typeof(Extensions.ActionAttribute), typeof(Platform.CommandBars.ActionAttribute))]
    internal class ActionAttributeBuilder : IExtensionBuilder 
    { 
        public object Build(IExtension extension, object defaultInstance, ExtensionArguments arguments) 
        { 
            // The explicit cast throws InvalidCastException if the extension carries any other
            // attribute type.
            var extensionAttribute = (Extensions.ActionAttribute)extension.ExtensionAttribute; 
            var actionContext = ContextFactory.GetActionContext(extensionAttribute.ContextByType); 
            var targetCommandBarSiteType = actionContext.TargetCommandBarSiteType;

            // Shortcut changes are always permitted, and the category comes from the owning
            // plugin's name rather than from the attribute.
            return new Platform.CommandBars.ActionAttribute
            { 
                CanChangeShortcut = true, 
                Category = extension.Plugin.Name, 
                Description = extensionAttribute.Description, 
                Icon = extensionAttribute.Icon, 
                Id = extensionAttribute.Id, 
                Name = extensionAttribute.Name, 
                TargetCommandBarSiteId = actionContext.TargetCommandBarSiteId, 
                TargetCommandBarSiteType = targetCommandBarSiteType
            }; 
        } 
    } 
}
