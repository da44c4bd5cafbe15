/*
 * Registers this provider's services with the dependency container and defines CloudTranslation,
 * which groups the lookup, concordance and translation-unit services into one object. Initialize
 * hands all registration to MinimumAPIFunctionality, and each registration there is a singleton.
 * The two provider factories are appended to a shared ITranslationProviderFactory collection,
 * while every other service gets a single binding. StartServices does nothing.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.BestMatchService.TranslationProvider.BatchTranslation;
using Garletor.BestMatchService.TranslationProvider.Concordance;
using Garletor.BestMatchService.TranslationProvider.Connect;
using Garletor.BestMatchService.TranslationProvider.Converters;
using Garletor.BestMatchService.TranslationProvider.Lookup;
using Garletor.BestMatchService.TranslationProvider.TranslationUnits;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Services;

namespace Garletor.BestMatchService.TranslationProvider
{
    [ExcludeFromCodeCoverage]
    public class BestMatchServiceTranslationProviderModule : IModule
    {
        public void Initialize(IContainer container)
        {
            // All registrations happen through this call, so a service added to
            // MinimumAPIFunctionality becomes available whenever the module is initialised.
            MinimumAPIFunctionality(container);
        }

        public void MinimumAPIFunctionality(IContainer container)
        {
            // With Lifestyle.Singleton, one instance of each implementation is shared by every
            // consumer that resolves it, so per-call state should not be kept in its fields.
            container.Register<ILanguageCloudBatchTranslator, LanguageCloudBatchTranslator>(Lifestyle.Singleton);
            container.Register<IBCMConverter, BCMConverter>(Lifestyle.Singleton);
            // AppendCollection adds these two factories as entries of one
            // ITranslationProviderFactory collection, whereas the Register calls bind one
            // implementation per interface.
            container.AppendCollection<ITranslationProviderFactory, BestMatchServiceTranslationProviderPluginFactory>(Lifestyle.Singleton);
            container.AppendCollection<ITranslationProviderFactory, LanguageCloudTranslationProviderFactory>(Lifestyle.Singleton);
            container.Register<ILookupRequestBuilder, LookupRequestBuilder>(Lifestyle.Singleton);
            container.Register<ILookupResponseBuilder, LookupResponseBuilder>(Lifestyle.Singleton);
            container.Register<ILookupTranslator, LookupTranslator>(Lifestyle.Singleton);
            container.Register<IConcordanceRequestBuilder, ConcordanceRequestBuilder>(Lifestyle.Singleton);
            container.Register<IConcordanceResponseBuilder, ConcordanceResponseBuilder>(Lifestyle.Singleton);
            container.Register<IConcordanceSearcher, ConcordanceSearcher>(Lifestyle.Singleton);         
            container.Register<IAddOrUpdateTusUpdater, AddOrUpdateTusUpdater>(Lifestyle.Singleton);
            container.Register<IAddOrUpdateRequestBuilder, AddOrUpdateTusRequestBuilder>(Lifestyle.Singleton);
            container.Register<IFieldsConverter, FieldsConverter>(Lifestyle.Singleton);
            // CloudTranslation is registered under its own concrete type, so consumers request the
            // class itself. The container fills its constructor from the services registered here,
            // but IFeatureToggleService is not registered in this method.
            container.Register<CloudTranslation, CloudTranslation>(Lifestyle.Singleton);
            container.Register<IDeleteTusByIdUpdater, DeleteTusByIdUpdater>(Lifestyle.Singleton);
            container.Register<IGetTusByIdFetcher, GetTusByIdFetcher>(Lifestyle.Singleton);
        }

        public void StartServices(IContainer container)
        {

        }
    }

    /// <summary>
    /// Gives callers the five translation-memory operations and the feature toggle service through
    /// one injected object instead of six separate dependencies.
    /// </summary>
    public class CloudTranslation
    {
        /// <summary>
        /// Each argument is stored unchanged, with no null checks. The translationUnitUpdater
        /// argument becomes the AddOrUpdateTusUpdater property.
        /// </summary>
        public CloudTranslation(ILookupTranslator lookupTranslator,
            IConcordanceSearcher concordanceSearcher,
            IAddOrUpdateTusUpdater translationUnitUpdater,
            IDeleteTusByIdUpdater deleteTusByIdUpdater,
            IGetTusByIdFetcher getTusByIdFetcher,
            IFeatureToggleService featureToggleService)
        {
            LookupTranslator = lookupTranslator;
            ConcordanceSearcher = concordanceSearcher;
            AddOrUpdateTusUpdater = translationUnitUpdater;
            DeleteTusByIdUpdater = deleteTusByIdUpdater;
            GetTusByIdFetcher = getTusByIdFetcher;
            FeatureToggleService = featureToggleService;
        }

        /// <summary>
        /// The properties are get-only and set only in the constructor, so the grouped services
        /// stay fixed for the life of the singleton.
        /// </summary>
        public ILookupTranslator LookupTranslator { get; }
        public IConcordanceSearcher ConcordanceSearcher { get; }
        public IAddOrUpdateTusUpdater AddOrUpdateTusUpdater { get; }
        public IDeleteTusByIdUpdater DeleteTusByIdUpdater { get; }
        public IGetTusByIdFetcher GetTusByIdFetcher { get; }
        public IFeatureToggleService FeatureToggleService { get; }
    }
}
