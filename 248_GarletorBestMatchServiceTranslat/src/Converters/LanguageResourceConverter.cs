/*
 * Turns language-processing rule models from the translation service into core language-resource
 * entities and reads the enabled built-in recognizers. GetLanguageResourceBundles sends each
 * resource model through CreateLanguageResourceEntity. Date/time recognizers are compiled from
 * their patterns into zero or more entities. Number, currency and measurement recognizers are
 * rebuilt from their typed definitions into binary FST data. Any other type has its Base64 Data
 * decoded as-is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels;
using Garletor.Core.LanguageProcessing;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.Core.LanguageProcessing.Tokenization.Transducer;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.Recognizers;
using LanguageResourceType = Garletor.LanguagePlatform.Core.Resources.LanguageResourceType;
using RestLanguageResourceType = Garletor.ApiClientSdk.StudioTranslationBFF.Models.LanguageResourceType;

namespace Garletor.BestMatchService.TranslationProvider.Converters;

public class LanguageResourceConverter
{
    /// <summary>
    /// Missing or empty Recognizers text means no built-in recognizers. Otherwise the text must be
    /// a case-sensitive enum name, a comma-separated list of names, or a numeric string, or
    /// Enum.Parse throws.
    /// </summary>
    public BuiltinRecognizers GetRecognizers(LanguageProcessingRulesModel model)
    {
        if (model == null || string.IsNullOrEmpty(model.Recognizers))
        {
            return BuiltinRecognizers.RecognizeNone;
        }
        return (BuiltinRecognizers)Enum.Parse(typeof(BuiltinRecognizers), model.Recognizers);
    }

    /// <summary>
    /// Needs a non-null model with a non-null LanguageResources list. Most resources give exactly
    /// one entity, but a date/time recognizer can give none or several, so SelectMany flattens
    /// them. ToList also forces the deferred date/time query, so its Guid.Parse errors surface
    /// here.
    /// </summary>
    public LanguageResourceBundleCollection GetLanguageResourceBundles(LanguageProcessingRulesModel model)
    {
        List<ILanguageResourceEntity> languageResources = model.LanguageResources.SelectMany((LanguageResourceModel r) =>
        {
            return CreateLanguageResourceEntity(r);
        }).ToList();
        return new LanguageResourceBundleCollection(languageResources);
    }

    private IEnumerable<ILanguageResourceEntity> CreateLanguageResourceEntity(LanguageResourceModel languageResource)
    {
        // The match is exact and case-sensitive, and it runs before any enum parsing, so date/time
        // resources never reach Convert or ConvertDataFromServerFormat.
        if (languageResource.Type.Equals("DateTimeRecognizer"))
        {
            // The async culture lookup is wrapped to run synchronously, because this method
            // returns its entities directly and cannot await.
            StableCultureInfo cultureInfo = LegacyAsyncHelpers.WrapAsyncCode(() => ((LanguageRegistryApiAsync)LanguageRegistryApi.Instance).CultureMetadataManager.GetStableCultureInfoAsync(languageResource.CultureName));
            // The double cast only succeeds when the runtime object really is a date/time
            // recognizer response; otherwise it throws InvalidCastException.
            List<string> source = ((RecognizerResourceResponse<DateTimeRecognizerDefinition>)(object)languageResource).Definition.Patterns;
            List<(LanguageResourceType, FST, LanguageResourceType, DateTimeFSTEx)> languageResourceTypeList;
            // With no patterns, the compiler is skipped and the list stays empty, so the resource
            // yields no entities at all.
            if (source == null || source.Count <= 0)
            {
                languageResourceTypeList = new List<(LanguageResourceType, FST, LanguageResourceType, DateTimeFSTEx)>();
            }
            else
            {
                StableCultureInfo cultureInfo2 = cultureInfo;
                var languageRegistryApi = LanguageRegistryApi.Instance;
                string[] culture = new string[1] { cultureInfo.Name };
                languageResourceTypeList = DateTimePatternComputer.GetDateTimeLanguageResources(cultureInfo2, languageRegistryApi.GetLanguageMetadata(culture)[0], source, preserveDateTimeFstStructure: true);
            }
            List<(LanguageResourceType, FST, LanguageResourceType, DateTimeFSTEx)> source2 = languageResourceTypeList;
            // Removes "NULL" patterns in place, ignoring case, before the filter below. For
            // example, a tuple whose patterns were only ["null"] ends up with an empty list and is
            // dropped.
            source2.ForEach(delegate((LanguageResourceType type, FST fst, LanguageResourceType type2, DateTimeFSTEx dateTimeFST) t)
            {
                if (t.dateTimeFST?.Patterns != null)
                {
                    t.dateTimeFST.Patterns.RemoveAll((string p) => p.Equals("NULL", StringComparison.OrdinalIgnoreCase));
                }
            });
            // This query is deferred and only runs when the caller enumerates it. Each kept tuple
            // becomes its own entity, and all of them share the resource's Id and UniqueId. Type
            // comes from the tuple's third item and Data from the DateTimeFSTEx in its fourth.
            return from t in source2
                   where t.Item4?.Patterns?.Count > 0
                   select new LanguageResourceEntity
                   {
                       Id = Guid.Parse(languageResource.LanguageResourceId),
                       UniqueId = Guid.Parse(languageResource.LanguageResourceId),
                       CultureName = languageResource.CultureName,
                       Data = t.Item4.ToBinary(),
                       Type = t.Item3
                   };
        }
        // For non-date/time types, Id and UniqueId both come from LanguageResourceId. That value
        // must be a valid GUID string or Guid.Parse throws.
        return new LanguageResourceEntity[1]
        {
            new LanguageResourceEntity
            {
                Id = Guid.Parse(languageResource.LanguageResourceId),
                UniqueId = Guid.Parse(languageResource.LanguageResourceId),
                CultureName = languageResource.CultureName,
                Data = ConvertDataFromServerFormat(languageResource),
                Type = Convert(languageResource.Type)
            }
        };
    }

    /// <summary>
    /// If parsing fails, result keeps the enum's default value and the switch handles it like any
    /// other value. The three recognizer kinds map to their FSTEx counterparts, and any type not
    /// listed becomes Undefined.
    /// </summary>
    private LanguageResourceType Convert(string type)
    {
        Enum.TryParse<RestLanguageResourceType>(type, out var result);
        switch (result)
        {
            case RestLanguageResourceType.Abbreviations:
                return LanguageResourceType.Abbreviations;
            case RestLanguageResourceType.OrdinalFollowers:
                return LanguageResourceType.OrdinalFollowers;
            case RestLanguageResourceType.SegmentationRules:
                return LanguageResourceType.SegmentationRules;
            case RestLanguageResourceType.Variables:
                return LanguageResourceType.Variables;
            case RestLanguageResourceType.NumberRecognizer:
                return LanguageResourceType.NumberFSTEx;
            case RestLanguageResourceType.CurrencyRecognizer:
                return LanguageResourceType.CurrencyFSTEx;
            case RestLanguageResourceType.MeasurementRecognizer:
                return LanguageResourceType.MeasurementFSTEx;
            default:
                return LanguageResourceType.Undefined;
        }
    }

    private byte[] ToBinary(NumberRecognizerDefinition recognizerDefinition)
    {
        NumberFSTEx numberFSTEx = new NumberFSTEx();
        // Only the separator combinations are carried over from the definition into the new
        // NumberFSTEx before it is serialised.
        numberFSTEx.SeparatorCombinations = Convert(recognizerDefinition.SeparatorCombinations);
        return numberFSTEx.ToBinary();
    }

    private byte[] ToBinary(CurrencyRecognizerDefinition definition)
    {
        CurrencyFSTEx currencyFSTEx = new CurrencyFSTEx();
        currencyFSTEx.CurrencyFormats = Convert(definition.CurrencyFormats);
        return currencyFSTEx.ToBinary();
    }

    private List<Garletor.Core.LanguageProcessing.Tokenization.SeparatorCombination> Convert(List<Garletor.ApiClientSdk.StudioTranslationBFF.Models.Recognizers.SeparatorCombination> separatorCombinations)
    {
        // Group and decimal separators are copied pair by pair, with daisy set to false on every
        // combination.
        return separatorCombinations.Select((Garletor.ApiClientSdk.StudioTranslationBFF.Models.Recognizers.SeparatorCombination s) => new Garletor.Core.LanguageProcessing.Tokenization.SeparatorCombination(s.GroupSeparators, s.DecimalSeparators, daisy: false)).ToList();
    }

    private List<Garletor.LanguagePlatform.Core.Tokenization.CurrencyFormat> Convert(List<Garletor.ApiClientSdk.StudioTranslationBFF.Models.Recognizers.CurrencyFormat> currencyFormats)
    {
        // Symbol and Category are copied as-is, and each format's position list is mapped value by
        // value.
        return currencyFormats.Select(delegate (Garletor.ApiClientSdk.StudioTranslationBFF.Models.Recognizers.CurrencyFormat c)
        {
            return new Garletor.LanguagePlatform.Core.Tokenization.CurrencyFormat
            {
                Symbol = c.Symbol,
                Category = c.Category,
                CurrencySymbolPositions = Convert(c.CurrencySymbolPositions)
            };
        }).ToList();
    }

    private List<Garletor.LanguagePlatform.Core.Tokenization.CurrencySymbolPosition> Convert(List<Garletor.ApiClientSdk.StudioTranslationBFF.Models.Recognizers.CurrencySymbolPosition> currencySymbolPositions)
    {
        return currencySymbolPositions.Select(Convert).ToList();
    }

    private Garletor.LanguagePlatform.Core.Tokenization.CurrencySymbolPosition Convert(Garletor.ApiClientSdk.StudioTranslationBFF.Models.Recognizers.CurrencySymbolPosition currencySymbolPosition)
    {
        // Only After stays After; every other incoming value, including any unlisted one, becomes
        // Before.
        if (currencySymbolPosition != Garletor.ApiClientSdk.StudioTranslationBFF.Models.Recognizers.CurrencySymbolPosition.After)
        {
            return Garletor.LanguagePlatform.Core.Tokenization.CurrencySymbolPosition.Before;
        }
        return Garletor.LanguagePlatform.Core.Tokenization.CurrencySymbolPosition.After;
    }

    /// <summary>
    /// Only the three recognizer types are rebuilt from their definitions. Each cast requires the
    /// model's runtime type to be the matching RecognizerResourceResponse. Every other type must
    /// carry Base64 text in Data.
    /// </summary>
    private byte[] ConvertDataFromServerFormat(Garletor.ApiClientSdk.StudioTranslationBFF.Models.LanguageResourceModel restLanguageResource)
    {
        Enum.TryParse<RestLanguageResourceType>(restLanguageResource.Type, out var result);
        switch (result)
        {
            case RestLanguageResourceType.NumberRecognizer:
                {
                    RecognizerResourceResponse<NumberRecognizerDefinition> recognizerResourceResponse = (RecognizerResourceResponse<NumberRecognizerDefinition>)(object)restLanguageResource;
                    return ToBinary(recognizerResourceResponse.Definition);
                }
            case RestLanguageResourceType.CurrencyRecognizer:
                {
                    RecognizerResourceResponse<CurrencyRecognizerDefinition> recognizerResourceResponse2 = (RecognizerResourceResponse<CurrencyRecognizerDefinition>)(object)restLanguageResource;
                    return ToBinary(recognizerResourceResponse2.Definition);
                }
            case RestLanguageResourceType.MeasurementRecognizer:
                {
                    RecognizerResourceResponse<MeasurementRecognizerDefinition> recognizerResourceResponse3 = (RecognizerResourceResponse<MeasurementRecognizerDefinition>)(object)restLanguageResource;
                    return ToBinary(recognizerResourceResponse3.Definition);
                }
            default:
                return System.Convert.FromBase64String(restLanguageResource.Data);
        }
    }

    private byte[] ToBinary(MeasurementRecognizerDefinition definition)
    {
        MeasureFSTEx measureFSTEx = new MeasureFSTEx();
        // Keys are kept unchanged. An entry whose value or Unit is null maps to a null definition,
        // and a non-null Unit must be an exact Unit enum name or Enum.Parse throws.
        object unitDefinitions = definition.UnitDefinitions.ToDictionary((KeyValuePair<string, UnitDefinition> kvp) => kvp.Key, (KeyValuePair<string, UnitDefinition> kvp) => (kvp.Value?.Unit != null) ? new CustomUnitDefinition
        {
            Unit = (Unit)Enum.Parse(typeof(Unit), kvp.Value.Unit),
            CategoryName = kvp.Value.CategoryName
        } : null);
        measureFSTEx.UnitDefinitions = (Dictionary<string, CustomUnitDefinition>)unitDefinitions;
        return measureFSTEx.ToBinary();
    }
}
