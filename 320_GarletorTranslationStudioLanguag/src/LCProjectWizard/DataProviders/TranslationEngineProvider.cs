/*
 * Builds the list of translation engines offered by the project wizard from translation profiles
 * that match a source language, target languages, location and access query.
 * GetTranslationEnginesAsync fetches the profiles. It then gathers every termbase, translation
 * memory and translation engine ID the profiles reference and fetches the details for each
 * distinct ID. GetTranslationEngineDetails maps each profile to a TranslationEngine, with its
 * languages grouped by source and its resources named by matching IDs against those lookups. The
 * three lookups must finish before the mapping starts, because resource names come only from their
 * results.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.Folders.Models;
using Garletor.ApiClientSdk.LanguageResource;
using Garletor.ApiClientSdk.Terminology;
using Garletor.ApiClientSdk.TranslationEngine;
using Garletor.ApiClientSdk.TranslationMemory;
using Garletor.ApiClientSdk.TranslationProfile.Models;
using Garletor.BestMatchService.Common.Client;
using Garletor.BestMatchService.Common.Domain;
using Garletor.Core.Globalization;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.SourceTargetPair;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model;
using Language = Garletor.BestMatchService.Common.Domain.Language;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders;

/// <summary>
/// The services captured by the primary constructor are shared by all methods; the logger records
/// failures that the termbase and engine lookups swallow.
/// </summary>
public class TranslationEngineProvider(
    ITranslationProfileServiceClient translationProfileServiceClient,
    ITerminologyService terminologyService,
    ITranslationMemoryService translationMemoryService,
    ITranslationEngineService translationEngineService,
    ILanguageResourceTemplateService languageResourceService,
    ILogger logger)
    : ITranslationEngineProvider
{
    /// <summary>
    /// Returns one TranslationEngine per profile, in the order the profiles were returned; no
    /// profiles yields an empty collection.
    /// </summary>
    public async Task<ObservableCollection<TranslationEngine>> GetTranslationEnginesAsync(FoldersResponse folders,
                                                                                          string sourceLanguage,
                                                                                          List<string> targetLanguages,
                                                                                          string locationId,
                                                                                          string accessQuery)
    {
        var translationEngines = new ObservableCollection<TranslationEngine>();

        var translationProfiles =
            await translationProfileServiceClient.GetTranslationProfiles(sourceLanguage, targetLanguages,
                                                                         locationId,
                                                                         accessQuery);

        // The three lookups run one after another, but each one fetches its own IDs concurrently.
        var termbasesResult = await GetTermbaseNames(translationProfiles);
        var translationMemoryResult = await GetTranslationMemoryNames(translationProfiles);
        var translationEngineResult = await GetTranslationEngineNames(translationProfiles);

        // Fills translationEngines in place, so it must be awaited before the collection is
        // returned or the caller could receive a partly filled list.
        await GetTranslationEngineDetails(folders, translationProfiles.TranslationProfilesList,
                                          termbasesResult, translationMemoryResult,
                                          translationEngineResult, translationEngines);

        return translationEngines;
    }


    #region Private Methods

    /// <summary>
    /// The mapping runs on a thread-pool thread via Task.Run, and profiles are processed one at a
    /// time in list order. The blocking .Result call inside
    /// CreateTranslationEngineOutOfTranslationProfile therefore holds a pool thread, not the
    /// caller's thread.
    /// </summary>
    private Task GetTranslationEngineDetails(FoldersResponse folders,
                                             ICollection<Garletor.ApiClientSdk.TranslationProfile.Models.TranslationProfile>
                                                 translationProfiles,
                                             ObservableCollection<Garletor.ApiClientSdk.Terminology.Models.Termbase>
                                                 termbasesResult,
                                             ObservableCollection<Garletor.ApiClientSdk.TranslationMemory.Models.
                                                 TranslationMemoryResponse> translationMemoryResult,
                                             ObservableCollection<Garletor.ApiClientSdk.TranslationEngine.Models.
                                                 TranslationEngineResponse> translationEngineResult,
                                             ObservableCollection<TranslationEngine> translationEnginesCollection) =>
        Task.Run(() => translationProfiles.ToList().ForEach(tp =>
        {
            var translationEngine = CreateTranslationEngineOutOfTranslationProfile(tp, folders);

            // Replaces the empty Languages collection set when the engine was created.
            translationEngine.Languages =
                new Collection<Languages>
                    (CreateTranslationEngineLanguages(tp));

            // Resource names come from the three lookup results; resources with no matching entry
            // keep no name.
            translationEngine.Resources =
                new Collection<Resource>
                (CreateTranslationEngineResources(tp, termbasesResult,
                                                  translationMemoryResult,
                                                  translationEngineResult));

            translationEnginesCollection.Add(translationEngine);
        }));


    /// <summary>
    /// Gathers termbase resources from every language pair of every profile. Fetch failures come
    /// back as null from GetTermbaseAsync and are dropped, so the result can hold fewer termbases
    /// than there are IDs.
    /// </summary>
    public async Task<ObservableCollection<Garletor.ApiClientSdk.Terminology.Models.Termbase>> GetTermbaseNames(
        Garletor.ApiClientSdk.TranslationProfile.Models.TranslationProfiles translationProfiles)
    {
        var result = new ObservableCollection<Garletor.ApiClientSdk.Terminology.Models.Termbase>();

        var resourceInstances = translationProfiles.TranslationProfilesList.
            ToList().SelectMany(tp => tp.Definition.LanguagePairDefinitions.
            ToList().SelectMany(ld =>
                ld.Resources.Where(r => r.Type == ResourceType.Termbase)));

        // Distinct makes a termbase shared by several pairs or profiles load only once; IDs "a",
        // "b", "a" give two requests.
        var stbTasks = resourceInstances.Select(tb => tb.ResourceId).Distinct().
            Select(id => GetTermbaseAsync(id));

        // All requests run concurrently, and the results keep the order of the distinct IDs.
        var x = await Task.WhenAll(stbTasks);

        // Unwraps each response to its Termbase, which CreateTranslationEngineResources matches by
        // Id.
        x.ToList().Where(t => t != null).ToList().ForEach(t => { result.Add(t.Termbase); });

        return result;
    }

    /// <summary>
    /// Follows the same pattern for translation memories but calls the service directly without a
    /// catching wrapper. Any exception from one fetch surfaces through WhenAll and ends
    /// GetTranslationEnginesAsync.
    /// </summary>
    public async Task<ObservableCollection<Garletor.ApiClientSdk.TranslationMemory.Models.TranslationMemoryResponse>>
        GetTranslationMemoryNames(Garletor.ApiClientSdk.TranslationProfile.Models.TranslationProfiles translationProfiles)
    {
        var result = new ObservableCollection<Garletor.ApiClientSdk.TranslationMemory.Models.TranslationMemoryResponse>();

        var resourceInstances = translationProfiles.TranslationProfilesList.
            ToList().SelectMany(tp => tp.Definition.LanguagePairDefinitions.
            ToList().SelectMany(ld =>
                ld.Resources.Where(r => r.Type == ResourceType.TranslationMemory)));

        var tmTasks = resourceInstances.Select(tb => tb.ResourceId).Distinct().
            Select(id => translationMemoryService.GetTranslationMemoryAsync(id));

        var x = await Task.WhenAll(tmTasks);

        // Every result is added as returned, with no null filtering.
        x.ToList().ForEach(t => { result.Add(t); });

        return result;
    }

    /// <summary>
    /// Translation engine details are fetched through GetTranslationEngineDetailsAsync, so a failed
    /// fetch is logged and skipped instead of aborting the batch.
    /// </summary>
    public async Task<ObservableCollection<Garletor.ApiClientSdk.TranslationEngine.Models.TranslationEngineResponse>>
        GetTranslationEngineNames(Garletor.ApiClientSdk.TranslationProfile.Models.TranslationProfiles translationProfiles)
    {
        var result = new ObservableCollection<Garletor.ApiClientSdk.TranslationEngine.Models.TranslationEngineResponse>();

        var resourceInstances = translationProfiles.TranslationProfilesList.ToList().
            SelectMany(tp => tp.Definition.LanguagePairDefinitions.ToList().
            SelectMany(ld => ld.Resources.Where(r => r.Type == ResourceType.TranslationEngine)));

        var teTasks = resourceInstances.Select(tb => tb.ResourceId).Distinct().
            Select(id => GetTranslationEngineDetailsAsync(id));

        var x = await Task.WhenAll(teTasks);

        x.ToList().Where(t => t != null).ToList().ForEach(t => { result.Add(t); });

        return result;
    }

    /// <summary>
    /// Catches every exception, logs it and returns null. One unreachable termbase then leaves its
    /// resources unnamed instead of failing the whole engine list.
    /// </summary>
    private async Task<Garletor.ApiClientSdk.Terminology.Models.TermbaseResponse>
        GetTermbaseAsync(string id)
    {
        try
        {
            var termbaseResponse = await terminologyService.GetTermbaseAsync(id);
            return termbaseResponse;
        }
        catch (Exception exception)
        {
            logger.LogError(exception, $"{exception.Message}");
            return null;
        }
    }

    /// <summary>
    /// Same catch-log-null contract as GetTermbaseAsync; GetTranslationEngineNames filters out the
    /// nulls.
    /// </summary>
    private async Task<Garletor.ApiClientSdk.TranslationEngine.Models.TranslationEngineResponse>
        GetTranslationEngineDetailsAsync(string id)
    {
        try
        {
            var engine = await translationEngineService.GetTranslationEngineDetailsAsync(id);
            return engine;
        }
        catch (Exception exception)
        {
            logger.LogError(exception, $"{exception.Message}");
            return null;
        }
    }

    /// <summary>
    /// Resolves the profile's location against the folders and looks up the language processing
    /// rule name. The lookup blocks on .Result, which makes one request per profile, and any
    /// failure surfaces wrapped in an AggregateException.
    /// </summary>
    private TranslationEngine CreateTranslationEngineOutOfTranslationProfile(
        Garletor.ApiClientSdk.TranslationProfile.Models.TranslationProfile translationProfile, FoldersResponse folders)
    {
        var translationEngine = new TranslationEngine
        {
            Id = translationProfile.Id,
            Name = translationProfile.Name,
            Location =
                folders.DetermineLocation(translationProfile.Location),
            LanguageProcessingRuleId = translationProfile.Definition.LanguageProcessingRuleId,
            LanguageProcessingRuleName
                = languageResourceService.
                    GetLanguageResourceTemplateAsync(translationProfile.Definition.LanguageProcessingRuleId).Result.
                    Name,
            Languages = new Collection<Languages>(),
            Resources = new Collection<Resource>()
        };

        return translationEngine;
    }

    /// <summary>
    /// Sorts the pairs by source before grouping, so the groups come out in source order while
    /// targets keep their original order within each group. For example, en-US→de-DE, fr-FR→en-US
    /// and en-US→fr-FR give en-US with [de-DE, fr-FR] and then fr-FR with [en-US].
    /// </summary>
    private IList<Languages> CreateTranslationEngineLanguages(
        Garletor.ApiClientSdk.TranslationProfile.Models.TranslationProfile translationProfile)
    {
        return translationProfile.Definition.LanguagePairDefinitions.ToList().
            OrderBy(ld => ld.LanguagePair.Source).
            GroupBy(ld => ld.LanguagePair.Source).
            Select(g => new Languages
            {
                SourceLanguage = new Language(new Garletor.Core.Globalization.Language(g.Key)),
                TargetLanguages = g.Select(l => new Language(new Garletor.Core.Globalization.Language(l.LanguagePair.Target))).ToList()
            }).ToList();
    }

    /// <summary>
    /// Flattens each pair's resources into Resource objects that carry that pair's source and
    /// target languages. Without SelectedSettings, the flags are false and the penalty is 0. A
    /// missing Type is treated as TranslationEngine, and HasDetails is true only for translation
    /// memories that have settings.
    /// </summary>
    private IList<Resource> CreateTranslationEngineResources(
        Garletor.ApiClientSdk.TranslationProfile.Models.TranslationProfile translationProfile,
        Collection<Garletor.ApiClientSdk.Terminology.Models.Termbase> termbasesResult,
        Collection<Garletor.ApiClientSdk.TranslationMemory.Models.TranslationMemoryResponse> translationMemoryResult,
        Collection<Garletor.ApiClientSdk.TranslationEngine.Models.TranslationEngineResponse> translationEngineResult)
    {
        // The list collects only resources whose Id has not been seen yet.
        IList<Resource> resources = [];

        translationProfile.Definition.LanguagePairDefinitions.
            SelectMany(ld => ld.Resources, (ld, resource) => new { languagePairDefinition = ld, resource }).
            Select(b => new Resource
            {
                Id = b.resource.ResourceId,
                Type = b.resource.Type ?? Garletor.ApiClientSdk.TranslationProfile.Models.ResourceType.TranslationEngine,
                SourceLanguage = new Language(new Garletor.Core.Globalization.Language(b.languagePairDefinition.
                                                                                            LanguagePair.Source)),
                TargetLanguage = new Language(new Garletor.Core.Globalization.Language(b.languagePairDefinition.
                                                                                            LanguagePair.Target)),
                HasDetails = b.resource.Type == ResourceType.TranslationMemory && b.resource.SelectedSettings != null,
                CanTranslate = b.resource.SelectedSettings != null ? b.resource.SelectedSettings.CanTranslate : false,
                CanConcordance = b.resource.SelectedSettings != null ? b.resource.SelectedSettings.CanConcordance : false,
                CanUpdate = b.resource.SelectedSettings != null ? b.resource.SelectedSettings.CanUpdate : false,
                Penalty = b.resource.SelectedSettings is { Penalty: not null }
                              ? b.resource.SelectedSettings.Penalty.Value
                              : 0
            }).ToList().ForEach(r =>
        {
            // Only the three known types get a name; any other type falls through unnamed.
            switch (r.Type)
            {
                case ResourceType.Termbase:
                    // The first termbase with the same Id supplies the name and the languages,
                    // each mapped through LanguagesHelper.GetSpecificLanguage before being set on
                    // the resource.
                    var stb = termbasesResult.Where(t => t.Id == r.Id).FirstOrDefault();
                    if (stb != null)
                    {
                        r.Name = stb.Name;

                        r.SetLanguagesCollections(new
                            List<Language>(stb.Languages.
                                                          Select(l => new Language(
                                                                          LanguagesHelper.GetSpecificLanguage(l)))));
                    }

                    break;
                case ResourceType.TranslationMemory:
                    // Translation memories are matched on TranslationMemoryId rather than an Id
                    // property.
                    var tm = translationMemoryResult.Where(t => t.TranslationMemoryId == r.Id).
                        FirstOrDefault();
                    if (tm != null)
                    {
                        r.Name = tm.Name;
                    }

                    break;
                case ResourceType.TranslationEngine:
                    // Engines are matched through the nested TranslationEngine.Id and take their
                    // display name from Label.
                    var te = translationEngineResult.Where(t => t.TranslationEngine.Id == r.Id).FirstOrDefault();
                    if (te != null)
                    {
                        r.Name = te.TranslationEngine.Label;
                    }

                    break;
            }

            // The first occurrence of an Id wins. A memory used by en→de and en→fr is kept once,
            // with the en→de languages, and the later duplicate is named but then discarded.
            if (!resources.Any(res => res.Id == r.Id))
            {
                resources.Add(r);
            }
        });

        return resources;
    }

    #endregion
}
