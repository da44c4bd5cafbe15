using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationResourcesApi.TB.Behaviours;

namespace Garletor.TranslationResourcesApi.TB
{
	/// <summary>
	/// Registers what the terminology provider manager and builder are made with: the behaviours of the providers' user
	/// interfaces (the factory of their create and edit behaviours, and the host that keeps them) and the collection of
	/// terminology provider factories the program's modules add to (empty where none does).
	/// </summary>
	public class TerminologyProvidersModule : IModule
	{
		public void Initialize(IContainer container)
		{
			MinimumAPIFunctionality(container);
		}

		public void MinimumAPIFunctionality(IContainer container)
		{
			container.Register<ITerminologyProviderBehaviourFactory, TerminologyProviderBehaviourFactory>();
			container.Register<ITerminologyProviderBehaviourHost, TerminologyBehaviourHost>();
			container.InitCollectionRegistration<ITerminologyProviderFactory>();
		}

		public void StartServices(IContainer container)
		{
		}
	}
}
