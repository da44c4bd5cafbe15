/*
 * Registers TerminologyProviderBuilder as the ITerminologyProviderBuilder implementation when the
 * module initializes; Initialize only delegates to MinimumAPIFunctionality, and StartServices does
 * nothing.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    [ExcludeFromCodeCoverage]
    public class TerminologyProviderCoreModule : IModule
    {
        public void Initialize(IContainer container)
        {
            MinimumAPIFunctionality(container);
        }

        public void MinimumAPIFunctionality(IContainer container)
        {
            container.Register<ITerminologyProviderBuilder, TerminologyProviderBuilder>();
        }

        public void StartServices(IContainer container)
        {
            
        }
    }
}
