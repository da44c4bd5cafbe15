/*
 * Builds the BatchTranslateRequest for the translation service from the units, mask and settings
 * of a BatchTranslationData, then passes the data to the next handler in the chain. Handle copies
 * the request fields into instance fields, and the builder methods work on those copies and shrink
 * them. Order inside GetBatchTranslateRequest matters: GetFragment first takes a masked-out first
 * unit as leading context, GetDocument then removes the other masked-out units and flags the unit
 * after each gap, and only then is the definition built from what remains. Penalties, filters and
 * the language pair are mapped onto the service's own model types.
 */
using System.Collections.Generic;
using System.Linq;

using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;
using Garletor.ApiClientSdk.StudioTranslationBFF.RequestModels.TranslationService;
using Garletor.BestMatchService.TranslationProvider.Converters;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Desktop.Platform.ChainOfResponsability;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

using LanguagePair = Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.LanguagePair;
using Penalty = Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Penalty;
using PenaltyType = Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums.PenaltyType;
using SearchSettings = Garletor.LanguagePlatform.TranslationMemory.SearchSettings;
using Filter = Garletor.LanguagePlatform.TranslationMemory.Filter;

namespace Garletor.BestMatchService.TranslationProvider.BatchTranslation
{
    /// <summary>
    /// Chain step that prepares the outgoing request and stores it in
    /// request.BatchTranslateRequest, which BatchTranslateRequestHandler sends.
    /// </summary>
    public class BatchTranslateRequestConverterHandler : Handler<BatchTranslationData>
    {
        /// <summary>
        /// Per-request state: each field below is overwritten at the start of every Handle call and
        /// read by the builder methods.
        /// </summary>
        private SearchSettings _settings;
        private List<TranslationUnit> _translationUnitsList;
        private List<bool> _maskList;
        private LanguagePlatform.Core.LanguagePair _languageDirection;
        private string _profileId;
        private SourceSegmentCountData _sourceSegmentCountData;
        private bool _isLastBatch;
        private bool _useMachineTranslation;

        private readonly IBCMConverter _bcmConverter;

        public BatchTranslateRequestConverterHandler(IBCMConverter bCMConverter)
        {
            _bcmConverter = bCMConverter;
        }

        public override void Handle(BatchTranslationData request)
        {
            //map request fields
            _settings = request.Settings;
            // ToList makes separate lists, so the removals done by GetFragment and GetDocument
            // never change request.TranslationUnits or request.Mask, which the response converter
            // later reads in full.
            _translationUnitsList = request.TranslationUnits.ToList();
            _maskList = request.Mask.ToList();
            _languageDirection = request.LanguageDirection;
            _profileId = request.ProfileId;
            _sourceSegmentCountData = request.SourceSegmentCountData;
            _isLastBatch = request.IsLastBatch;
            _useMachineTranslation = request.UseMachineTranslate;

            //create request
            request.BatchTranslateRequest = GetBatchTranslateRequest();
            // then call the next handler
            base.Handle(request);
        }

        private BatchTranslateRequest GetBatchTranslateRequest()
        {
            // Must run before GetDocument: a masked-out first unit is consumed here as leading
            // context, so it is not flagged as a context reset inside the document.
            Fragment context = GetFragment();
            Document content = GetDocument();
            LanguagePair languagePairs = GetLanguagePair();
            // Built last because it reads _translationUnitsList[0] after both removals, so FileId
            // comes from the first unit actually sent; that index throws if every unit was
            // removed.
            BatchTranslateDefinition batchTranslateDefinition = GetBatchTranslateDefinition();

            return new BatchTranslateRequest()
            {
                BatchTranslateDefinition = batchTranslateDefinition,
                LanguagePair = languagePairs,
                Content = content,
                Context = context
            };
        }

        /// <summary>
        /// MinScore is copied as is, penalties and soft filters are converted item by item, and a
        /// null HardFilter stays null instead of becoming text. The counts come from
        /// SourceSegmentCountData, not from the trimmed unit list.
        /// </summary>
        private BatchTranslateDefinition GetBatchTranslateDefinition()
        {
            return new BatchTranslateDefinition()
            {
                TranslationEngineId = _profileId,
                BatchTranslateSettings = new BatchTranslateSettings()
                {
                    SearchSettings = new ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.SearchSettings()
                    {
                        MinScore = _settings.MinScore,
                        Penalties = ConvertPenalties(_settings.Penalties),
                        SoftFilters = ConvertFilters(_settings.Filters),
                        HardFilter = _settings.HardFilter?.ToString()
                    },
                    UseMachineTranslation = _useMachineTranslation
                },
                SegmentsBatchInfo = new SegmentsBatchInfo()
                {
                    CharacterCount = _sourceSegmentCountData.CharacterCount,
                    WordCount = _sourceSegmentCountData.WordCount,
                    SegmentCount = _sourceSegmentCountData.SegmentCount,
                    FileId = _translationUnitsList[0].FileId,
                    IsLastBatch = _isLastBatch

                }
            };
        }

        private LanguagePair GetLanguagePair()
        {
            // Only the culture names of the language direction are sent.
            return new LanguagePair()
            {
                Source = _languageDirection.SourceCulture.Name,
                Target = _languageDirection.TargetCulture.Name
            };
        }

        /// <summary>
        /// A null or empty list yields an empty sequence, never null, so the request always carries
        /// a Penalties collection.
        /// </summary>
        private IEnumerable<Penalty> ConvertPenalties(List<LanguagePlatform.TranslationMemory.Penalty> penalties)
        {
            List<Penalty> result = new List<Penalty>();

            if (penalties != null && penalties.Any())
            {
                foreach (var penalty in penalties)
                {
                    Penalty addPenalty = new ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Penalty()
                    {
                        Malus = penalty.Malus,
                        PenaltyType = ConvertPenaltyType(penalty.PenaltyType)
                    };

                    result.Add(addPenalty);
                }
            }

            return result.AsEnumerable();
        }

        /// <summary>
        /// Same shape as ConvertPenalties: null or empty input gives an empty sequence. Penalty and
        /// FilterExpression are sent as their ToString text.
        /// </summary>
        private IEnumerable<SoftFilter> ConvertFilters(List<Filter> filters)
        {
            List<SoftFilter> result = new List<SoftFilter>();

            if (filters != null && filters.Any())
            {
                foreach (var filter in filters)
                {
                    var addFilter = new ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.SoftFilter()
                    {
                        Name = filter.Name,
                        FilterPenalty = filter.Penalty.ToString(),
                        Expression = filter.FilterExpression.ToString()
                    };

                    result.Add(addFilter);
                }
            }

            return result.AsEnumerable();
        }

        /// <summary>
        /// Maps each translation memory penalty type to the service enum member of the same name;
        /// any value not listed falls back to Created.
        /// </summary>
        private PenaltyType ConvertPenaltyType(LanguagePlatform.TranslationMemory.PenaltyType penaltyType)
        {
            switch (penaltyType)
            {
                case LanguagePlatform.TranslationMemory.PenaltyType.Created:
                    return PenaltyType.Created;
                case LanguagePlatform.TranslationMemory.PenaltyType.NotCreatedAutomatically:
                    return PenaltyType.NotCreatedAutomatically;
                case LanguagePlatform.TranslationMemory.PenaltyType.DocumentContext:
                    return PenaltyType.DocumentContext;
                case LanguagePlatform.TranslationMemory.PenaltyType.AlignedContext:
                    return PenaltyType.AlignedContext;
                case LanguagePlatform.TranslationMemory.PenaltyType.TranslationOrigin:
                    return PenaltyType.TranslationOrigin;
                case LanguagePlatform.TranslationMemory.PenaltyType.FuzzyOrigin:
                    return PenaltyType.FuzzyOrigin;
                case LanguagePlatform.TranslationMemory.PenaltyType.NotTheCurrentDefaultTranslation:
                    return PenaltyType.NotTheCurrentDefaultTranslation;
                case LanguagePlatform.TranslationMemory.PenaltyType.SourceWordsModified:
                    return PenaltyType.SourceWordsModified;
                case LanguagePlatform.TranslationMemory.PenaltyType.SourceCharsModified:
                    return PenaltyType.SourceCharsModified;
                case LanguagePlatform.TranslationMemory.PenaltyType.AdditionalWordsModified:
                    return PenaltyType.AdditionalWordsModified;
                case LanguagePlatform.TranslationMemory.PenaltyType.AdditionalCharsModified:
                    return PenaltyType.AdditionalCharsModified;
                case LanguagePlatform.TranslationMemory.PenaltyType.SourceCaseModified:
                    return PenaltyType.SourceCaseModified;
                case LanguagePlatform.TranslationMemory.PenaltyType.SourceWhitespaceModified:
                    return PenaltyType.SourceWhitespaceModified;
                case LanguagePlatform.TranslationMemory.PenaltyType.SourceCharSubstituted:
                    return PenaltyType.SourceCharSubstituted;
                case LanguagePlatform.TranslationMemory.PenaltyType.SourceCharsRetokenized:
                    return PenaltyType.SourceCharsRetokenized;
                case LanguagePlatform.TranslationMemory.PenaltyType.TagsModified:
                    return PenaltyType.TagsModified;
                case LanguagePlatform.TranslationMemory.PenaltyType.FilterMatch:
                    return PenaltyType.FilterMatch;
                case LanguagePlatform.TranslationMemory.PenaltyType.MultipleTranslations:
                    return PenaltyType.MultipleTranslations;
                default:
                    return PenaltyType.Created;
            }
        }

        /// <summary>
        /// Uses a manual index: after a removal the next unit slides into position i, so i advances
        /// only when the current unit is kept. Each recorded index is therefore the position, in
        /// the trimmed list, of the unit that follows a removed one. Example: mask [T,F,F,T]
        /// records 1 twice and leaves [u0,u3], so u3 at index 1 is flagged.
        /// </summary>
        private Document GetDocument()
        {
            List<int> segNumList = new List<int>();
            for (int i = 0; i < _translationUnitsList.Count;)
            {
                if (!_maskList[i])
                {
                    segNumList.Add(i);
                    _translationUnitsList.RemoveAt(i);
                    _maskList.RemoveAt(i);
                    continue;
                }
                i++;
            }
            var document = _bcmConverter.ConvertToDocument(_translationUnitsList.ToArray(), _languageDirection.TargetCultureName);
            // Distinct collapses the repeats that a run of adjacent masked-out units produces, as
            // in the example above.
            var segNumIndexes = segNumList.Distinct().ToList();
            foreach (var segNum in segNumIndexes)
            {
                // An index equal to Count means the removed units were at the end and no unit
                // follows them, so there is nothing to flag.
                if (segNum < _translationUnitsList.Count)
                {
                    // Relies on the converted document holding one paragraph unit per remaining
                    // translation unit, in the same order, in its first file.
                    document.Files[0].ParagraphUnits[segNum].Source.Metadata.Add("isContextReset", "true");
                }
            }
            return document;
        }

        /// <summary>
        /// Only a masked-out first unit becomes the leading context fragment and is removed from
        /// both lists; otherwise the result is null. First throws if the unit list is empty.
        /// </summary>
        private Fragment GetFragment()
        {
            Fragment leadingContext = null;
            if (_maskList.First() == false)
            {
                TranslationUnit tuContext = _translationUnitsList.First();
                leadingContext = _bcmConverter.ConvertToFragment(new TranslationUnit[] { tuContext });
                _translationUnitsList.RemoveAt(0);
                _maskList.RemoveAt(0);
            }
            return leadingContext;
        }
    }
}
