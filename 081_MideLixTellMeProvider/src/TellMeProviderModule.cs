/*
 * Registers ITellMeProvider implementations from this module's own assembly during Initialize,
 * leaving the other two module hooks empty.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Platform.Interfaces.DI;
using Garletor.TellMe.ProviderApi;

namespace MideLix.TellMeProvider
{
    [ExcludeFromCodeCoverage]
    public class TellMeProviderModule : IModule
    {
        public void Initialize(IContainer container)
        {
            // The assembly of TellMeProviderModule is passed, so the lookup is scoped to this
            // assembly.
            container.RegisterAll<ITellMeProvider>(typeof(TellMeProviderModule).Assembly);
        }

        public void MinimumAPIFunctionality(IContainer container)
        {
        }

        public void StartServices(IContainer container)
        {}
    }
}
