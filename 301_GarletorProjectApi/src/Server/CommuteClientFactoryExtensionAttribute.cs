/*
 * Marks classes as extensions of the "Commute Clients" extension point. During plugin validation,
 * after the base checks, it also requires the marked type to implement ICommuteClient.
 */
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.ProjectApi.Server
{
    [ExtensionPointInfo("Commute Clients", ExtensionPointBehavior.Normal)]
    public class CommuteClientFactoryExtensionAttribute : ExtensionAttribute
    {
        public CommuteClientFactoryExtensionAttribute()
        {
        }

        public override void Validate(IExtensionAttributeInfo info, IExtensionValidationContext context)
        {
            base.Validate(info, context);

            context.ValidateRequiredInterface(typeof(ICommuteClient));
        }
    }
}
