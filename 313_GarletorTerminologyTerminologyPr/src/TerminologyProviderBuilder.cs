/*
 * Exposes plugin-provided terminology components through the public TranslationResourcesApi.TB
 * interfaces. Each method builds a registry over StudioPluginManager.PluginRegistry for one
 * extension attribute, creates the registered instances, wraps each one in an adapter and casts
 * the adapters to the public interface. Extensions that fail to instantiate are dropped by the
 * registry's CreateObjects, so the lists hold only the instances that were created. Every call
 * builds a new registry and creates the objects again; nothing is cached between calls.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Terminology.TerminologyProvider.Core.Adapters.PublicToInternal;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Behaviours;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    internal class TerminologyProviderBuilder : ITerminologyProviderBuilder
    {
        /// <summary>
        /// These two are passed on only to the WinForms UI adapters; the viewer and factory
        /// adapters are built without them.
        /// </summary>
        private readonly ITerminologyProviderBehaviourHost                 _terminologyProviderBehaviourHost;
        private readonly ITerminologyProviderBehaviourFactory              _terminologyProviderBehaviourFactory;


        public TerminologyProviderBuilder(
            ITerminologyProviderBehaviourHost terminologyProviderBehaviourHost, 
            ITerminologyProviderBehaviourFactory terminologyProviderBehaviourFactory)
        {
            _terminologyProviderBehaviourHost = terminologyProviderBehaviourHost;
            _terminologyProviderBehaviourFactory = terminologyProviderBehaviourFactory;
        }

        /// <summary>
        /// The public interface is written out in full because an unqualified name here would
        /// resolve to the same-named interface in this namespace.
        /// </summary>
        public List<Garletor.TranslationResourcesApi.TB.ITerminologyProviderViewerWinFormsUI> GetPublicTerminologyProviderViewerWinFormsUIs()
        {
            var terminologyProviderViewerWinFormsUIRegistry = 
                new TerminologyProviderRegistry<TerminologyProviderViewerWinFormsUIAttribute, Core.ITerminologyProviderViewerWinFormsUI>(StudioPluginManager.PluginRegistry);

            // Instances come back in extension order, with failed extensions skipped.
            var internalProviders = terminologyProviderViewerWinFormsUIRegistry.CreateObjects();

            return internalProviders.Select(t => new TerminologyProviderViewerWinFormsUIAdapter(t))
                                    .Cast<Garletor.TranslationResourcesApi.TB.ITerminologyProviderViewerWinFormsUI>().ToList();
        }

        public List<Garletor.TranslationResourcesApi.TB.ITerminologyProviderWinFormsUI> GetPublicTerminologyProviderWinFormsUIs()
        {
            var terminologyProviderWinFormsUIRegistry = 
                new TerminologyProviderRegistry<TerminologyProviderWinFormsUIAttribute, Core.ITerminologyProviderWinFormsUI>(StudioPluginManager.PluginRegistry);

            var internalProviders = terminologyProviderWinFormsUIRegistry.CreateObjects();

            return internalProviders.Select(t => new TerminologyProviderWinFormsUIAdapter(t, _terminologyProviderBehaviourFactory, _terminologyProviderBehaviourHost))
                                    .Cast<Garletor.TranslationResourcesApi.TB.ITerminologyProviderWinFormsUI>().ToList();
        }

        public List<Garletor.TranslationResourcesApi.TB.ITerminologyProviderFactory> GetPublicTerminologyProviderFactories()
        {
            var terminologyProviderFactoryRegistry = 
                new TerminologyProviderRegistry<TerminologyProviderFactoryAttribute, Core.ITerminologyProviderFactory>(StudioPluginManager.PluginRegistry);
            
            // An empty list results when no factories are registered or every one of them fails to
            // instantiate.
            var internalProviderFactories = terminologyProviderFactoryRegistry.CreateObjects();


            return internalProviderFactories.Select(t =>  new Garletor.Terminology.TerminologyProvider.Core.Adapters.PublicToInternal.TerminologyProviderFactoryAdapter(t))
                                            .Cast<Garletor.TranslationResourcesApi.TB.ITerminologyProviderFactory>().ToList();
        }
    }
}
