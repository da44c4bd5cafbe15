using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.DI;

namespace Garletor.TranslationStudio.Terminology
{
	/// <summary>
	/// The translation environment's terminology: the terminology provider service, which keeps the
	/// credentials termbase servers are signed in to with, encrypted in the user's data folder.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class TranslationStudioTerminologyModule : IModule
	{
		public void Initialize(IContainer container)
		{
			container.Register<ITerminologyCredentialStoreSerializer, SecureTerminologyCredentialStoreSerializer>(Lifestyle.Singleton);
			container.Register<ITerminologyCredentialFileStoreSerializer, TerminologyCredentialFileStoreSerializer>(Lifestyle.Singleton);
			container.Register<ITerminologyProviderService, TerminologyProviderService>(Lifestyle.Singleton);
		}

		public void MinimumAPIFunctionality(IContainer container)
		{
		}

		/// <summary>
		/// The service the container hands out is also published in the global services, for code
		/// without the container.
		/// </summary>
		public void StartServices(IContainer container)
		{
			GlobalServices.Context.RegisterService(container.GetInstance<ITerminologyProviderService>());
		}
	}
}
