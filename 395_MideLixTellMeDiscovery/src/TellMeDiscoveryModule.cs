using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Platform.Interfaces.DI;
using Garletor.TellMe.ProviderApi;
using Garletor.TellMe.Search;
using Garletor.TellMe.Search.Implementation;

namespace MideLix.TellMe.Discovery
{
	/// <summary>
	/// The TellMe search: the actions the TellMe providers offer, indexed under their words, for the TellMe box. The
	/// providers are plug-ins, so the actions are indexed once the studio has loaded its plug-ins and made its window.
	/// </summary>
	public class TellMeDiscoveryModule : IModule
	{
		public void Initialize(IContainer container)
		{
			container.Register<INode<AbstractTellMeAction>, Node<AbstractTellMeAction>>();
			container.Register<ISearchCollection<AbstractTellMeAction>, Trie<AbstractTellMeAction>>(Lifestyle.Singleton);
			container.Register<ISearchService<AbstractTellMeAction>, SearchService>(Lifestyle.Singleton);
			container.Register<ISearchDataProvider>(() => new TrieSearchEngine(container.GetInstance<ISearchService<AbstractTellMeAction>>(), StudioPluginManager.PluginRegistry), Lifestyle.Singleton);
		}

		public void MinimumAPIFunctionality(IContainer container)
		{
		}

		public void StartServices(IContainer container)
		{
			container.GetInstance<IStudio>().WindowCreated += (sender, e) =>
				((TrieSearchEngine)container.GetInstance<ISearchDataProvider>()).PopulateTrieSearchEngineData();
		}
	}
}
