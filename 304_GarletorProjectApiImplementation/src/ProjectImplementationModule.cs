using System.Diagnostics.CodeAnalysis;
using Garletor.Platform.Interfaces.DI;
using Garletor.ProjectApi.Implementation.Interfaces;
using Garletor.ProjectApi.Implementation.Repositories;

namespace Garletor.ProjectApi.Implementation
{
	/// <summary>
	/// The project API's services that the program's views and language cloud projects take: the
	/// project path helper, the project file serializer and the cache of the languages' tokenizers.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class ProjectImplementationModule : IModule
	{
		public void Initialize(IContainer container)
		{
			MinimumAPIFunctionality(container);
		}

		/// <summary>
		/// One of each serves the whole program: they keep no state but the language objects the
		/// cache holds.
		/// </summary>
		public void MinimumAPIFunctionality(IContainer container)
		{
			container.Register<IProjectPathUtil, ProjectPathUtil>(Lifestyle.Singleton);
			container.Register<IProjectRepositorySerializer, ProjectXmlFile>(Lifestyle.Singleton);
			container.RegisterDisposable<ILanguageObjectsCache, LanguageObjectsCache>(Lifestyle.Singleton);
		}

		public void StartServices(IContainer container)
		{
		}
	}
}
