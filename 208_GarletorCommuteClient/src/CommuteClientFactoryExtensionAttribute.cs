/*
 * Marks plugin classes for the static "Commute Clients" extension point. Validation runs the base
 * checks first and then requires the marked type to implement ICommuteClient.
 */
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.Commute.Client
{
    [ExtensionPointInfo("Commute Clients", ExtensionPointBehavior.Static)]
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
