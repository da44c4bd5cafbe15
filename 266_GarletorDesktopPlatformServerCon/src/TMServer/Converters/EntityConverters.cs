/*
 * Static routines that convert between the TM service's REST models and the core
 * translation-memory and entity types. Inbound, server descriptions of database servers,
 * containers, memories and field templates become entities. Search replies become core search
 * results, and each BCM payload in them is decoded through the supplied IBcmToTransUnitConverter.
 * Outbound, core search, import, update and edit-script settings become REST requests, and filter
 * expressions are sent as text together with the distinct fields they reference. Many enum
 * mappings throw on values they don't list, while others fall back to a default; the class holds
 * no fields, so calls can come in any order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GARLETOR.ApiClientSDK.GS.Helpers;
using GARLETOR.ApiClientSDK.GS.Models.TmService;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Helpers;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.EditDistance;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using static Garletor.LanguagePlatform.TranslationMemory.DuplicateIterator;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using CurrencySymbolPosition = Garletor.LanguagePlatform.Core.Tokenization.CurrencySymbolPosition;
using TuContext = Garletor.LanguagePlatform.TranslationMemory.TuContext;
using static Garletor.LanguagePlatform.TranslationMemory.SortSpecification;


namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters
{
    /// <summary>
    /// Convert(RestPositionIterator) is written as an extension method, which the language allows
    /// only in a static non-generic class like this one.
    /// </summary>
    static internal class EntityConverters
    {
        #region TMS to CORE objects
        /// <summary>
        /// Integrated authentication is chosen when the server reports a null or empty user name,
        /// and any non-empty user name means User authentication. An empty OwnerId gives
        /// Guid.Empty, while a non-empty value that is not a GUID makes Guid.Parse throw
        /// FormatException. The server id fills both Id and UniqueId.
        /// </summary>
        internal static DatabaseServerEntity BuildDatabaseServerEntity(RestDatabaseServer server)
        {
            return new DatabaseServerEntity
            {
                Id = new ItemIdentity(server.DatabaseServerId),
                UniqueId = server.DatabaseServerId,
                Name = server.Name,
                Description = server.Description,
                ServerName = server.Host,
                AuthenticationType = String.IsNullOrEmpty(server.UserName) ? DatabaseServerAuthenticationType.Integrated : DatabaseServerAuthenticationType.User,
                ParentResourceGroupPath = server.Location,
                ResourceGroupId = !String.IsNullOrEmpty(server.OwnerId) ? Guid.Parse(server.OwnerId) : Guid.Empty
            };
        }

        /// <summary>
        /// The memory collection is created empty and the database server is only referenced by its
        /// id, so neither holds loaded data after this call. OwnerId follows the same rule as for
        /// database servers: empty gives Guid.Empty and a malformed value throws.
        /// </summary>
        internal static ContainerEntity BuildContainerEntity(RestContainer container)
        {
            return new ContainerEntity
            {
                Id = new ItemIdentity(container.ContainerId),
                UniqueId = container.ContainerId,
                Name = container.DisplayName,
                DatabaseName = container.DatabaseName,
                TranslationMemories = new ItemCollection<TranslationMemoryEntity>(),
                DatabaseServer = new ItemReference<DatabaseServerEntity>(container.DatabaseServerId),
                ParentResourceGroupPath = container.Location,
                ResourceGroupId = !String.IsNullOrEmpty(container.OwnerId) ? Guid.Parse(container.OwnerId) : Guid.Empty
            };
        }

        /// <summary>
        /// The recognizers, fuzzy index and word-count strings are parsed through the helpers
        /// below, and the two template references are supplied by the caller rather than built
        /// here. FuzzyIndexTuningSettings and LanguageDirections must be non-null. OwnerId is
        /// parsed without the empty check used by the other builders, so a null, empty or malformed
        /// value throws. Invalid fuzzy-index or word-count strings throw InvalidOperationException,
        /// whereas an unparsable recognizers string yields the enum's zero value.
        /// </summary>
        internal static TranslationMemoryEntity CreateTranslationMemoryEntity(GARLETOR.ApiClientSDK.GS.Models.TmService.TranslationMemory t,
            ItemReference<LanguageResourceTemplateEntity> languageResourceTemplate,
            ItemReference<FieldGroupTemplateEntity> fieldTemplate)
        {
            // TokenizerFlags is always set to DefaultFlags and is not read from the server.
            // IsProjectTranslationMemory starts false, and only the metadata check below can set
            // it to true.
            var translationMemoryEntity = new TranslationMemoryEntity
            {
                Id = new ItemIdentity(t.TranslationMemoryId),
                UniqueId = t.TranslationMemoryId,
                Name = t.Name,
                Description = t.Description,
                CreationDate = t.CreatedOn,
                Copyright = t.Copyright,
                Recognizers = GetRecognizers(t.Recognizers),
                Container = new ItemReference<ContainerEntity>(t.ContainerId),
                FuzzyIndexes = GetFuzzyIndexes(t.FuzzyIndexes),
                LanguageDirections = CreateLanguageDirectionsEntityCollection(t),
                LanguageResourceTemplate = languageResourceTemplate,
                FieldGroupTemplate = fieldTemplate,
                MinScoreIncrease = t.FuzzyIndexTuningSettings.MinScoreIncrease,
                MinSearchVectorLengthSourceCharIndex = t.FuzzyIndexTuningSettings.MinSearchVectorLengthSourceCharIndex,
                MinSearchVectorLengthSourceWordIndex = t.FuzzyIndexTuningSettings.MinSearchVectorLengthSourceWordIndex,
                MinSearchVectorLengthTargetCharIndex = t.FuzzyIndexTuningSettings.MinSearchVectorLengthTargetCharIndex,
                MinSearchVectorLengthTargetWordIndex = t.FuzzyIndexTuningSettings.MinSearchVectorLengthTargetWordIndex,
                TokenizerFlags = TokenizerFlags.DefaultFlags,
                WordCountFlags = GetWordCountFlags(t.WordCountFlags),
                ParentResourceGroupPath = t.Location,
                IsProjectTranslationMemory = false,
                UsesLegacyHashes= t.UsesLegacyHashes,
                UsesIdContextMatching = t.UsesIdContextMatching,
                TextContextMatchType = GetTextContextMatchType(t.TextContextMatchType),
                OwnerId = Guid.Parse(t.OwnerId)
            };
            // IsProjectTanslationMemory flag
            var metadata = t.Metadata?.SingleOrDefault(m => m.Key == "IsProjectTm");
            // A null Metadata list gives null through the ?. operator, and so does a list with no
            // IsProjectTm entry; in both cases the flag stays false. A list with more than one
            // such entry makes SingleOrDefault throw InvalidOperationException.
            if (metadata != null)
            {
                // The entry's value must be a boxed bool, or this cast throws
                // InvalidCastException.
                translationMemoryEntity.IsProjectTranslationMemory = (bool)metadata.Value;
            }
            return translationMemoryEntity;
        }
        
        internal static FieldGroupTemplateEntity CreateFieldGroupTemplateEntity(RestFieldTemplate fieldTemplate)
        {
            // The template id is used for both Id and UniqueId. CreateFieldCollection needs a
            // non-null Fields list and marks the result as loaded.
            var itemIdentity = new ItemIdentity(fieldTemplate.FieldTemplateId);
            return new FieldGroupTemplateEntity
            {
                UniqueId = fieldTemplate.FieldTemplateId,
                Id = itemIdentity,
                ParentResourceGroupPath = fieldTemplate.Location,
                Name = fieldTemplate.Name,
                Description = fieldTemplate.Description,
                Fields = CreateFieldCollection(fieldTemplate.Fields),
                IsTmSpecific = fieldTemplate.IsTmSpecific
            };
        }

        /// <summary>
        /// Builds the core duplicate-iterator position from the server's hash and translation unit
        /// id, in that argument order.
        /// </summary>
        internal static Garletor.LanguagePlatform.TranslationMemory.DuplicateIterator.DuplicateIteratorPosition Convert(this RestPositionIterator restPositionIterator)
        {
            return new Garletor.LanguagePlatform.TranslationMemory.DuplicateIterator.DuplicateIteratorPosition(
                restPositionIterator.Hash,
                restPositionIterator.TuId
                );
        }

        /// <summary>
        /// Null input gives null. The combined REST object is passed to ToCoreSearchResults as
        /// plain search results, so the segment part is never null here. Its
        /// SubsegmentSearchResults part is converted separately and may come back null.
        /// </summary>
        internal static SegmentAndSubsegmentSearchResults ToCoreSegmentAndSubsegmentSearchResults(RestSegmentAndSubsegmentSearchResults restSubsegmentSearchResults, IBcmToTransUnitConverter bcmToTransUnitConverter)
        {
            if (restSubsegmentSearchResults == null)
            {
                return null;
            }
            SearchResults searchResults = ToCoreSearchResults(restSubsegmentSearchResults, bcmToTransUnitConverter);
            SubsegmentSearchResultsCollection subsegmentSearchResultsCollection = ToCoreSubsegmentSearchResultsCollection(restSubsegmentSearchResults.SubsegmentSearchResults, bcmToTransUnitConverter);
            return new SegmentAndSubsegmentSearchResults(searchResults, subsegmentSearchResultsCollection);
        }

        /// <summary>
        /// ResultsPerFragment must be non-null because Select runs on it directly. Fragment results
        /// keep their server order.
        /// </summary>
        internal static SubsegmentSearchResultsCollection ToCoreSubsegmentSearchResultsCollection(RestSubsegmentSearchResultsCollection restSubsegmentResultsCollection, IBcmToTransUnitConverter bcmToTransUnitConverter)
        {
            if (restSubsegmentResultsCollection == null)
            {
                return null;
            }
            var subsegmentSearchResultsCollection = new SubsegmentSearchResultsCollection
            {
                SourceSegmentFeatures = restSubsegmentResultsCollection.SourceSegmentFeatures,
                ResultsPerFragment = restSubsegmentResultsCollection.ResultsPerFragment.Select(r => ToCoreSubsegmentSearchResults(r, bcmToTransUnitConverter)).ToList()
            };
            // The source segment comes from the first translation unit decoded from the BCM
            // payload. If the payload is absent or decodes to nothing, SourceSegment is left
            // unassigned.
            if (restSubsegmentResultsCollection.SourceSegment != null)
            {
                var sourceSegment = bcmToTransUnitConverter.BcmToTranslationUnits(restSubsegmentResultsCollection.SourceSegment).FirstOrDefault();
                if (sourceSegment != null)
                {
                    subsegmentSearchResultsCollection.SourceSegment = sourceSegment.SourceSegment;
                }
            }

            return subsegmentSearchResultsCollection;
        }

        /// <summary>
        /// Null input gives null. Word counts and document placeables are copied only when present,
        /// but the sort order is always rebuilt, so SortOrder and Results must be non-null. Each
        /// result whose BCM unit decodes to nothing is dropped, so the output can hold fewer
        /// entries than Results.
        /// </summary>
        internal static SearchResults ToCoreSearchResults(RestSearchResults restSearchResults, IBcmToTransUnitConverter bcmToTransUnitConverter)
        {
            if (restSearchResults == null)
                return null;

            var coreResults = new SearchResults() { MultipleTranslations = restSearchResults.MultipleTranslations };
            if (restSearchResults.SourceWordCounts != null)
            {
                coreResults.SourceWordCounts = ToSourceWordCounts(restSearchResults.SourceWordCounts);
            }
            if (restSearchResults.DocumentPlaceables != null)
            {
                coreResults.DocumentPlaceables = ToDocumentPlaceables(restSearchResults.DocumentPlaceables);
            }
            // ToSortOrder replaces any SortOrder already on the results and needs a sort
            // specification with a non-null Criteria list.
            ToSortOrder(coreResults, restSearchResults.SortOrder);
            coreResults.SourceHash = restSearchResults.SourceHash;

            if (restSearchResults.SourceDocument != null)
            {
                // Only the first decoded unit is used, and only its SourceSegment is kept.
                var sourceSegment = bcmToTransUnitConverter.BcmToTranslationUnits(restSearchResults.SourceDocument).FirstOrDefault();
                if (sourceSegment != null)
                {
                    coreResults.SourceSegment = sourceSegment.SourceSegment;
                }
            }

            foreach (var result in restSearchResults.Results)
            {
                var tu = bcmToTransUnitConverter.BcmToTranslationUnits(result.MemoryTranslationUnit).FirstOrDefault();
                if (tu != null)
                {
                    // The result is created around the decoded unit first, because
                    // ToCoreSearchResult reads MemoryTranslationUnit from it to set the origin and
                    // insert date.
                    var coreSearchResult = new SearchResult(tu);
                    ToCoreSearchResult(coreSearchResult, result, bcmToTransUnitConverter);
                    coreResults.Add(coreSearchResult);
                }
            }
            return coreResults;

        }

        /// <summary>
        /// Direction strings are parsed case-sensitively, so each must match a SortDirection name
        /// exactly or be a numeric string; otherwise Enum.Parse throws ArgumentException.
        /// ToRestSearchSettings sends directions with Direction.ToString(), so values from that
        /// path parse back unchanged.
        /// </summary>
        internal static void ToSortOrder(SearchResults coreResults, RestSortSpecification sortOrder)
        {
            coreResults.SortOrder = new SortSpecification();
            sortOrder.Criteria.ForEach(c => coreResults.SortOrder.Add(new SortCriterium()
            {
                FieldName = c.FieldName,
                Direction = (SortDirection) Enum.Parse(typeof(SortDirection), c.Direction)
            }));
        }

        /// <summary>
        /// Placeable types arrive as enum names and are parsed case-sensitively. A single unknown
        /// name makes Enum.Parse throw ArgumentException, and the whole list conversion fails.
        /// </summary>
        internal static List<Placeable> ToDocumentPlaceables(List<RestPlaceable> documentPlaceables)
        {
            return documentPlaceables.Select(p => new Placeable
            {
                SourceTokenIndex = p.SourceTokenIndex,
                TargetTokenIndex = p.TargetTokenIndex,
                Type = (PlaceableType)Enum.Parse(typeof(PlaceableType), p.Type)
            }).ToList();
        }

        /// <summary>
        /// Copies the five counters one to one. The argument must be non-null, which
        /// ToCoreSearchResults checks before calling.
        /// </summary>
        internal static WordCounts ToSourceWordCounts(RestWordCounts restSourceWordCounts)
        {
            return new WordCounts
            {
                Characters = restSourceWordCounts.Characters,
                Segments = restSourceWordCounts.Segments,
                Words = restSourceWordCounts.Words,
                Tags = restSourceWordCounts.Tags,
                Placeables = restSourceWordCounts.Placeables
            };
        }
        #endregion

        #region CORE to TMS objects


        /// <summary>
        /// Concordance settings carry only scrubbed penalties, score and result limits, and
        /// filters. Unlike ToRestSearchSettings, they send no sort order, search mode, token or
        /// alignment flags, or auto-localization settings. Penalties are first passed through
        /// TMServiceSearchSettingsScrubber together with the Asian-language flag.
        /// </summary>
        internal static RestConcordanceSearchSettings ToRestConcordanceSearchSettings(SearchSettings coreSettings, bool isAsianLanguage)
        {
            var settings = new RestConcordanceSearchSettings
            {
                Penalties = TMServiceSearchSettingsScrubber.ScrubPenalties(coreSettings, isAsianLanguage),
                MinScore = coreSettings.MinScore,
                MaxResults = coreSettings.MaxResults
            };
            // An empty filter list is handled like null and leaves Filters unassigned. Each filter
            // keeps its name and penalty, and its expression is converted by
            // ToRestFilterExpression.
            if ((coreSettings.Filters != null) && (coreSettings.Filters.Any() == true))
            {
                settings.Filters = new List<RestFilter>(coreSettings.Filters.Select(f => new RestFilter
                {
                    Name = f.Name,
                    Penalty = f.Penalty,
                    Expression = ToRestFilterExpression(f.FilterExpression)
                }));
            }
            // The hard filter is converted apart from the weighted filters and carries no name or
            // penalty.
            if (coreSettings.HardFilter != null)
            {
                settings.HardFilter = ToRestFilterExpression(coreSettings.HardFilter);
            }
            return settings;
        }

        /// <summary>
        /// Null settings give null, and tokens are always requested. MinTM_TDBSignificantFeatures
        /// and MinTM_TDBFeatures become the baseline-match minimums, and MinSignificantFeatures and
        /// MinFeatures become the full-match minimums. A null SubsegmentMatchTypes list stays null;
        /// otherwise each type is mapped by ConvertSubsegmentMatchType.
        /// </summary>
        internal static RestSubsegmentSearchSettings ToRestSubsegmentSearchSettings(SubsegmentSearchSettings coreSettings)
        {
            if (coreSettings == null)
            {
                return null;
            }
            return new RestSubsegmentSearchSettings
            {
                IncludeTokens = true,
                MinBaselineMatchSignificantTokens = coreSettings.MinTM_TDBSignificantFeatures,
                MinBaselineMatchTokens = coreSettings.MinTM_TDBFeatures,
                MinFullMatchSignificantTokens = coreSettings.MinSignificantFeatures,
                MinFullMatchTokens = coreSettings.MinFeatures,
                SubsegmentMatchTypes = coreSettings.SubsegmentMatchTypes?.Select(ConvertSubsegmentMatchType).ToList()
            };
        }

        /// <summary>
        /// Only Literal and RegEx are mapped, and any other value throws ArgumentException.
        /// </summary>
        internal static RestPatternType Convert(PatternType patternType)
        {
            switch (patternType)
            {
                case PatternType.Literal:
                    return RestPatternType.Literal;
                case PatternType.RegEx:
                    return RestPatternType.RegularExpression;
                default:
                    throw new System.ArgumentException("patternType");
            }
        }

        /// <summary>
        /// And maps to AlwaysSearch, and every other condition maps to SearchIfNoExactSegmentMatch.
        /// The return type is nullable, but this method never returns null.
        /// </summary>
        internal static RestSubsegmentSearchCondition? Convert(SubsegmentSearchCondition subsegmentSearchCondition)
        {
            return subsegmentSearchCondition == SubsegmentSearchCondition.And ? RestSubsegmentSearchCondition.AlwaysSearch : RestSubsegmentSearchCondition.SearchIfNoExactSegmentMatch;
        }

        /// <summary>
        /// Null, Unknown and any value not listed all give RestFieldValueType.Unknown, so this
        /// mapping never throws.
        /// </summary>
        internal static RestFieldValueType Convert(FieldValueType? valueType)
        {
            if (!valueType.HasValue)
                return RestFieldValueType.Unknown;

            switch (valueType.Value)
            {
                case FieldValueType.DateTime:
                    return RestFieldValueType.DateTime;
                case FieldValueType.Integer:
                    return RestFieldValueType.Integer;
                case FieldValueType.MultiplePicklist:
                    return RestFieldValueType.MultiplePicklist;
                case FieldValueType.MultipleString:
                    return RestFieldValueType.MultipleString;
                case FieldValueType.SinglePicklist:
                    return RestFieldValueType.SinglePicklist;
                case FieldValueType.SingleString:
                    return RestFieldValueType.SingleString;
                case FieldValueType.Unknown:
                    return RestFieldValueType.Unknown;
            }
            return RestFieldValueType.Unknown;
        }


        /// <summary>
        /// Reverse of the mapping above. An unlisted REST value also becomes
        /// FieldValueType.Unknown, so the nullable result is never null.
        /// </summary>
        internal static FieldValueType? Convert(RestFieldValueType valueType)
        {
            switch (valueType)
            {
                case RestFieldValueType.DateTime:
                    return FieldValueType.DateTime;
                case RestFieldValueType.Integer:
                    return FieldValueType.Integer;
                case RestFieldValueType.MultiplePicklist:
                    return FieldValueType.MultiplePicklist;
                case RestFieldValueType.MultipleString:
                    return FieldValueType.MultipleString;
                case RestFieldValueType.SinglePicklist:
                    return FieldValueType.SinglePicklist;
                case RestFieldValueType.SingleString:
                    return FieldValueType.SingleString;
                case RestFieldValueType.Unknown:
                    return FieldValueType.Unknown;
                default:
                    return FieldValueType.Unknown;
            }
        }

        /// <summary>
        /// Only Normal and Prepend have REST counterparts, and any other mode throws
        /// ArgumentException.
        /// </summary>
        internal static RestEditUpdateMode Convert(EditUpdateMode mode)
        {
            switch (mode)
            {
                case EditUpdateMode.Normal:
                    return RestEditUpdateMode.UpdateTranslationUnit;
                case EditUpdateMode.Prepend:
                    return RestEditUpdateMode.AddTranslationUnit;
                default:
                    throw new ArgumentException("mode");
            }
        }

        /// <summary>
        /// Always asks the server for tokens and alignment data. Mode is cast between the two
        /// SearchMode enums by numeric value, so both enums must keep the same underlying values. A
        /// core value with no REST member passes through the cast unchanged instead of failing
        /// here.
        /// </summary>
        internal static RestSearchSettings ToRestSearchSettings(SearchSettings coreSettings, bool isAsianLanguage)
        {
            var settings = new RestSearchSettings
            {
                Penalties = TMServiceSearchSettingsScrubber.ScrubPenalties(coreSettings, isAsianLanguage),
                MinScore = coreSettings.MinScore,
                MaxResults = coreSettings.MaxResults,
                IncludeTokens = true,
                IncludeAlignmentData = true,
                AdvancedTokenizationLegacyScoring = coreSettings.AdvancedTokenizationLegacyScoring,
                Mode = (GARLETOR.ApiClientSDK.GS.Models.TmService.SearchMode)coreSettings.Mode
            };

            // Each sort criterion's direction is sent as its enum name, which ToSortOrder parses
            // back when results come in.
            if (coreSettings.SortSpecification != null)
            {
                settings.SortSpecification = new RestSortSpecification
                {
                    Criteria = new List<RestSortCriterium>(coreSettings.SortSpecification.Criteria.Select(c => new RestSortCriterium
                    {
                        Direction = c.Direction.ToString(),
                        FieldName = c.FieldName
                    }))
                };
            }

            // Filters follow the same rule as in concordance settings: an empty list leaves
            // Filters unassigned.
            if ((coreSettings.Filters != null) && (coreSettings.Filters.Any() == true))
            {
                settings.Filters = new List<RestFilter>(coreSettings.Filters.Select(f => new RestFilter
                {
                    Name = f.Name,
                    Penalty = f.Penalty,
                    Expression = ToRestFilterExpression(f.FilterExpression)
                }));
            }

            if (coreSettings.HardFilter != null)
            {
                settings.HardFilter = ToRestFilterExpression(coreSettings.HardFilter);
            }

            // Auto-localization settings are sent only when present, because
            // ToRestAutoLocalizationSettings reads every member of a non-null object.
            if(coreSettings.AutoLocalizationSettings != null)
            {
                settings.AutoLocalizationSettings = ToRestAutoLocalizationSettings(coreSettings.AutoLocalizationSettings);
            }

            return settings;
        }

        /// <summary>
        /// Only Replace and Append have REST counterparts, and any other value throws
        /// ArgumentException.
        /// </summary>
        internal static RestMode Convert(Mode mode)
        {
            switch (mode)
            {
                case Mode.Replace:
                    return RestMode.Assign;
                case Mode.Append:
                    return RestMode.Add;
                default:
                    throw new ArgumentException("mode");
            }
        }

        /// <summary>
        /// Action and ErrorCode arrive as enum names and are parsed case-sensitively, so an unknown
        /// name throws ArgumentException. The token is built with 0 as its first argument and the
        /// server's translation unit id as its second.
        /// </summary>
        internal static ImportResult ToImportResult(RestImportResult result)
        {
            var importResult = new ImportResult();
            importResult.Action = (Garletor.LanguagePlatform.TranslationMemory.Action)Enum.Parse(typeof(Garletor.LanguagePlatform.TranslationMemory.Action), result.Action);
            importResult.ErrorCode = (ErrorCode)Enum.Parse(typeof(ErrorCode), result.ErrorCode);
            importResult.TuId = new PersistentObjectToken(0, result.TranslationUnitId);
            return importResult;
        }

        /// <summary>
        /// A fresh EditActionFactory converts each action, keeping their order. Continuation must
        /// be one of the two mapped values or the call throws, and a null filter is sent as null.
        /// </summary>
        internal static RequestEditScript ToRestEditScript(EditScript editScript)
        {
            var editActionFactory = new ActionFactory.EditActionFactory();
            return new RequestEditScript
            {
                Actions = editScript.Actions.Select(editActionFactory.GetAction).ToList(),
                Continuation = Convert(editScript.Continuation),
                Filter = ToRestFilterExpression(editScript.Filter),
            };
        }

        /// <summary>
        /// Null gives null. Otherwise the expression is sent both as its ToString text and as the
        /// distinct fields it names, with their value types.
        /// </summary>
        internal static RestFilterExpression ToRestFilterExpression(FilterExpression coreExpr)
        {
            if (coreExpr == null)
            {
                return null;
            }
            return new RestFilterExpression()
            {
                Expression = coreExpr.ToString(),
                Fields = GetFieldNames(coreExpr)
            };
        }


        #endregion

        #region Helper methods
        /// <summary>
        /// Walks the expression tree depth first, left operand before right. An atomic expression
        /// adds its field name and value type, a composed one adds its operands' fields, and any
        /// other expression type adds nothing. For example, (a &gt; 10 and b = 1) or a &lt; 5 first
        /// yields a, b, a; grouping then keeps the first a, giving [a, b] in that order.
        /// </summary>
        private static List<RequestField> GetFieldNames(FilterExpression expr)
        {
            var fields = new List<RequestField>();
            var atExpr = expr as AtomicExpression;

            if (atExpr != null)
            {
                fields.Add(new RequestField
                {
                    Name = atExpr.Value.Name,
                    Type = atExpr.Value.ValueType.ToString()
                });
            }
            else
            {
                var composedExpression = expr as ComposedExpression;
                if (composedExpression?.LeftOperand != null)
                {
                    fields.AddRange(GetFieldNames(composedExpression.LeftOperand));
                }
                if (composedExpression?.RightOperand != null)
                {
                    fields.AddRange(GetFieldNames(composedExpression.RightOperand));
                }
            }

            //check for duplicated fields
            //the same filter field name could be used with different value (e.g. 'myfield' > 10 and 'myfield' < 50)
            return  fields.GroupBy(field => field.Name).Select(group => group.First()).ToList();
        }

        /// <summary>
        /// Field values are converted here through ToRestFieldValue, which throws on a value type
        /// it doesn't handle, whereas ToRestUpdateSettings uses ToRestFieldValues, which falls back
        /// to ToString. Null ConfirmationLevels or ProjectSettings are sent as null. Each enum goes
        /// through its own Convert overload, and those overloads throw on values they don't list.
        /// </summary>
        internal static RestImportSettings ToRestImportSettings(ImportSettings settings)
        {
            return new RestImportSettings
            {
                CheckMatchingSublanguages = settings.CheckMatchingSublanguages,
                ConfirmationLevels = (settings.ConfirmationLevels != null) ? settings.ConfirmationLevels.Select(Convert).ToArray() : null,
                ExistingFieldsUpdateMode = Convert(settings.ExistingFieldsUpdateMode),
                ExistingTUsUpdateMode = Convert(settings.ExistingTUsUpdateMode),
                FieldValues = (settings.ProjectSettings != null) ? settings.ProjectSettings.Select(ToRestFieldValue).ToList() : null,
                MinimumAlignmentQuality = settings.AlignmentQuality,
                NewFieldsBehaviour = Convert(settings.NewFields),
                TuProcessingMode = Convert(settings.TUProcessingMode),
                Filter = ToRestFilterExpression(settings.Filter),
                ImportAsPlainText = settings.PlainText
            };
        }

        /// <summary>
        /// Sends a subset of the import settings, without alignment quality, filter or the
        /// plain-text flag. Field values use the ToString fallback of ToRestFieldValues.
        /// </summary>
        internal static RestUpdateSettings ToRestUpdateSettings(ImportSettings settings)
        {
            return new RestUpdateSettings()
            {
                CheckMatchingSublanguages = settings.CheckMatchingSublanguages,
                TuProcessingMode = Convert(settings.TUProcessingMode),
                ConfirmationLevels = (settings.ConfirmationLevels != null) ? settings.ConfirmationLevels.Select(Convert).ToArray() : null,
                ExistingFieldsUpdateMode = Convert(settings.ExistingFieldsUpdateMode),
                ExistingTUsUpdateMode = Convert(settings.ExistingTUsUpdateMode),
                NewFieldsBehaviour = Convert(settings.NewFields),
                FieldValues = (settings.ProjectSettings != null) ? ToRestFieldValues(settings.ProjectSettings) : null,
            };
        }


        /// <summary>
        /// Chooses the format by runtime type. Multiple-value types send one string per value, and
        /// picklist items are sent by name. Every other type, including single strings, integers
        /// and single picklists, is sent as its ToString result, so their text depends on each
        /// type's ToString.
        /// </summary>
        internal static List<RestFieldValue> ToRestFieldValues(FieldValues fieldValues)
        {
            var values = new List<RestFieldValue>();
            foreach (var value in fieldValues)
            {
                RestFieldValue restFieldValue;
                if (value is MultiplePicklistFieldValue)
                {
                    restFieldValue = new RestFieldValue
                    {
                        FieldName = value.Name,
                        Values = ((MultiplePicklistFieldValue)value).Values.Select(v => v.Name).ToList()
                    };
                }
                else if (value is MultipleStringFieldValue)
                {
                    restFieldValue = new RestFieldValue
                    {
                        FieldName = value.Name,
                        Values = ((MultipleStringFieldValue)value).Values.Select(v => v).ToList()
                    };
                }
                else
                {
                    // The time is converted to UTC before the Z suffix is added. For example,
                    // 14:30 local time in a zone two hours ahead of UTC is sent as 12:30Z, with
                    // invariant-culture digits.
                    if (value is DateTimeFieldValue)
                    {
                        restFieldValue = new RestFieldValue()
                        {        
                            FieldName = value.Name,
                            Values = new List<string>()
                                 {
                                     ((DateTimeFieldValue)value).Value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture)
                                 }
                        };
                    }
                    else
                    {
                        restFieldValue = new RestFieldValue
                        {
                            FieldName = value.Name,
                            Values = new List<string>() { value.ToString() }
                        };
                    }
                }
                values.Add(restFieldValue);
            }
            return values;
        }

        /// <summary>
        /// Each processing mode maps to the REST member of the same name, and any other value
        /// throws ArgumentException. The nullable return type never carries null here.
        /// </summary>
        private static RestImportTUProcessingMode? Convert(ImportSettings.ImportTUProcessingMode tUProcessingMode)
        {
            switch (tUProcessingMode)
            {
                case ImportSettings.ImportTUProcessingMode.ProcessCleanedTUOnly:
                    return RestImportTUProcessingMode.ProcessCleanedTUOnly;
                case ImportSettings.ImportTUProcessingMode.ProcessRawTUOnly:
                    return RestImportTUProcessingMode.ProcessRawTUOnly;
                case ImportSettings.ImportTUProcessingMode.ProcessBothTUs:
                    return RestImportTUProcessingMode.ProcessBothTUs;
                default:
                    throw new ArgumentException("tUProcessingMode");
            }
        }

        /// <summary>
        /// All four new-field options map by name, and any other value throws ArgumentException. As
        /// above, null is never returned.
        /// </summary>
        private static RestNewFieldsOption? Convert(ImportSettings.NewFieldsOption newFields)
        {
            switch (newFields)
            {
                case ImportSettings.NewFieldsOption.AddToSetup:
                    return RestNewFieldsOption.AddToSetup;
                case ImportSettings.NewFieldsOption.Ignore:
                    return RestNewFieldsOption.Ignore;
                case ImportSettings.NewFieldsOption.SkipTranslationUnit:
                    return RestNewFieldsOption.SkipTranslationUnit;
                case ImportSettings.NewFieldsOption.Error:
                    return RestNewFieldsOption.Error;
                default:
                    throw new ArgumentException("newFields");
            }
        }

        /// <summary>
        /// Five update modes map one to one by name, and any other value throws ArgumentException
        /// naming the parameter.
        /// </summary>
        private static RestTUUpdateMode Convert(ImportSettings.TUUpdateMode existingTUsUpdateMode)
        {
            switch (existingTUsUpdateMode)
            {
                case ImportSettings.TUUpdateMode.AddNew:
                    return RestTUUpdateMode.AddNew;
                case ImportSettings.TUUpdateMode.Overwrite:
                    return RestTUUpdateMode.Overwrite;
                case ImportSettings.TUUpdateMode.LeaveUnchanged:
                    return RestTUUpdateMode.LeaveUnchanged;
                case ImportSettings.TUUpdateMode.KeepMostRecent:
                    return RestTUUpdateMode.KeepMostRecent;
                case ImportSettings.TUUpdateMode.OverwriteCurrent:
                    return RestTUUpdateMode.OverwriteCurrent;
                default:
                    throw new ArgumentException("existingTUsUpdateMode");
            }
        }

        /// <summary>
        /// Only Merge and Overwrite are mapped. Any other value throws an ArgumentException that
        /// carries no parameter name.
        /// </summary>
        private static RestFieldUpdateMode Convert(ImportSettings.FieldUpdateMode mode)
        {
            switch (mode)
            {
                case ImportSettings.FieldUpdateMode.Merge:
                    return RestFieldUpdateMode.Merge;
                case ImportSettings.FieldUpdateMode.Overwrite:
                    return RestFieldUpdateMode.Overwrite;
                default:
                    throw new System.ArgumentException();
            }
        }

        /// <summary>
        /// Each ConvertToRestFieldValue overload produces a field name and a list of strings, the
        /// REST form for every value type. A single value becomes a one-element list.
        /// </summary>
        private static RestFieldValue ConvertToRestFieldValue(SingleStringFieldValue fieldValue)
        {
            return new RestFieldValue
            {
                FieldName = fieldValue.Name,
                Values = new List<string> { fieldValue.Value }
            };
        }

        /// <summary>
        /// The values are copied into a new list, so later changes to the core value don't reach
        /// the REST object.
        /// </summary>
        private static RestFieldValue ConvertToRestFieldValue(MultipleStringFieldValue fieldValue)
        {
            return new RestFieldValue
            {
                FieldName = fieldValue.Name,
                Values = new List<string>(fieldValue.Values)
            };
        }

        /// <summary>
        /// The picklist item is sent by its name, not its id, and Value must be non-null.
        /// </summary>
        private static RestFieldValue ConvertToRestFieldValue(SinglePicklistFieldValue fieldValue)
        {
            return new RestFieldValue
            {
                FieldName = fieldValue.Name,
                Values = new List<string> { fieldValue.Value.Name }
            };
        }

        /// <summary>
        /// Picklist item names are sent in the order of the core collection.
        /// </summary>
        private static RestFieldValue ConvertToRestFieldValue(MultiplePicklistFieldValue fieldValue)
        {
            return new RestFieldValue
            {
                FieldName = fieldValue.Name,
                Values = new List<string>(fieldValue.Values.Select(x => x.Name))
            };
        }

        /// <summary>
        /// The value is converted to UTC before it gets its "Z" suffix, and it is formatted with the
        /// invariant culture's calendar and digits.
        /// </summary>
        private static RestFieldValue ConvertToRestFieldValue(DateTimeFieldValue fieldValue)
        {
            return new RestFieldValue
            {
                FieldName = fieldValue.Name,
                Values = new List<string> { fieldValue.Value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) }
            };
        }

        /// <summary>
        /// Invariant formatting keeps the number free of culture-specific signs or digits, so -5 is
        /// always sent as -5.
        /// </summary>
        private static RestFieldValue ConvertToRestFieldValue(IntFieldValue fieldValue)
        {
            return new RestFieldValue
            {
                FieldName = fieldValue.Name,
                Values = new List<string> { fieldValue.Value.ToString(CultureInfo.InvariantCulture) }
            };
        }

        /// <summary>
        /// Dispatches on ValueType and casts to the matching subclass. The declared type and the
        /// runtime class must agree, or the cast throws InvalidCastException. Unknown and any
        /// unlisted type throw ArgumentException.
        /// </summary>
        private static RestFieldValue ToRestFieldValue(FieldValue fieldValue)
        {
            switch (fieldValue.ValueType)
            {
                case FieldValueType.DateTime:
                    return ConvertToRestFieldValue((DateTimeFieldValue)fieldValue);
                case FieldValueType.Integer:
                    return ConvertToRestFieldValue((IntFieldValue)fieldValue);
                case FieldValueType.MultiplePicklist:
                    return ConvertToRestFieldValue((MultiplePicklistFieldValue)fieldValue);
                case FieldValueType.MultipleString:
                    return ConvertToRestFieldValue((MultipleStringFieldValue)fieldValue);
                case FieldValueType.SinglePicklist:
                    return ConvertToRestFieldValue((SinglePicklistFieldValue)fieldValue);
                case FieldValueType.SingleString:
                    return ConvertToRestFieldValue((SingleStringFieldValue)fieldValue);
                default:
                    throw new ArgumentException("Invalid field value type.");
            }
        }

        /// <summary>
        /// Returns the server value unchanged: the core TextContextMatchType has the same values.
        /// </summary>
        private static TextContextMatchType GetTextContextMatchType(RestTextContextMatchType t)
        {
            return (TextContextMatchType)t;
        }

        /// <summary>
        /// IsLoaded is set only when the memory has at least one language direction, so an empty
        /// list is reported as not loaded. Id keeps the server's direction id, but UniqueId is a
        /// new random Guid on every call. As a result, two conversions of the same memory give its
        /// directions different UniqueIds. Each direction refers back to its memory by the memory's
        /// id.
        /// </summary>
        private static ItemCollection<LanguageDirectionEntity> CreateLanguageDirectionsEntityCollection(GARLETOR.ApiClientSDK.GS.Models.TmService.TranslationMemory t)
        {
            var coll = new ItemCollection<LanguageDirectionEntity>();
            coll.IsLoaded = t.LanguageDirections.Count > 0;
            foreach (var dir in t.LanguageDirections)
            {                
                var newLanguageDirection = new LanguageDirectionEntity
                {
                    Id = new ItemIdentity(dir.LanguageDirectionId),
                    UniqueId = Guid.NewGuid(),
                    SourceCultureName = dir.Source,
                    TargetCultureName = dir.Target,
                    TranslationMemory = new ItemReference<TranslationMemoryEntity>(t.TranslationMemoryId),
                    TuCount = dir.TuCount
                };
                coll.Add(newLanguageDirection);
            }
            return coll;
        }

        /// <summary>
        /// Parsing ignores case and takes anything Enum.TryParse accepts, such as comma-separated
        /// member names or a numeric string. Null, empty or unknown input throws
        /// InvalidOperationException.
        /// </summary>
        private static FuzzyIndexes GetFuzzyIndexes(string indexes)
        {
            FuzzyIndexes fi;
            if (Enum.TryParse<FuzzyIndexes>(indexes, true, out fi))
            {
                return fi;
            }
            throw new InvalidOperationException("Invalid fuzzy indexes");
        }

        /// <summary>
        /// Unlike the other two flag parsers, this one ignores the TryParse result. On failure the
        /// out value is the enum's zero value, and that value is returned.
        /// </summary>
        private static BuiltinRecognizers GetRecognizers(string recognizers)
        {
            BuiltinRecognizers fi;
            Enum.TryParse<BuiltinRecognizers>(recognizers, true, out fi);
            return fi;
        }

        /// <summary>
        /// Follows the same parsing rules as GetFuzzyIndexes, including the
        /// InvalidOperationException on null, empty or unknown input.
        /// </summary>
        private static WordCountFlags GetWordCountFlags(string wordCountFlags)
        {
            WordCountFlags wf;
            if (Enum.TryParse<WordCountFlags>(wordCountFlags, true, out wf))
            {
                return wf;
            }
            throw new InvalidOperationException("Invalid word count flags");
        }

        /// <summary>
        /// Copies the date, time, number and currency patterns and separators as they are, and maps
        /// the enum-valued settings through the Convert overloads below. DisabledRecognizers is
        /// built from the DisableAutoSubstitution flags.
        /// </summary>
        private static RestAutoLocalizationSettings ToRestAutoLocalizationSettings(AutoLocalizationSettings coreAutoLocalizationSettings)
        {
            return new RestAutoLocalizationSettings()
            {
                LongDatePattern = coreAutoLocalizationSettings.LongDatePattern,
                ShortDatePattern = coreAutoLocalizationSettings.ShortDatePattern,
                LongTimePattern = coreAutoLocalizationSettings.LongTimePattern,
                ShortTimePattern = coreAutoLocalizationSettings.ShortTimePattern,
                UnitSeparationMode = Convert(coreAutoLocalizationSettings.UnitSeparationMode),
                UnitSeparator = coreAutoLocalizationSettings.UnitSeparator,
                LocalizationParametersSource = Convert(coreAutoLocalizationSettings.LocalizationParametersSource),
                DisabledRecognizers = Convert(coreAutoLocalizationSettings.DisableAutoSubstitution),
                NumberGroupSeparator = coreAutoLocalizationSettings.NumberGroupSeparator,
                NumberDecimalSeparator = coreAutoLocalizationSettings.NumberDecimalSeparator,
                CurrencyGroupSeparator = coreAutoLocalizationSettings.CurrencyGroupSeparator,
                CurrencyDecimalSeparator = coreAutoLocalizationSettings.CurrencyDecimalSeparator,
                CurrencySymbolPosition = Convert(coreAutoLocalizationSettings.CurrencySymbolPosition),
                FormatCurrencyPositionUniformly = coreAutoLocalizationSettings.FormatCurrencyPositionUniformly,
                FormatCurrencySeparatorsUniformly = coreAutoLocalizationSettings.FormatCurrencySeparatorsUniformly,
                FormatDateTimeUniformly = coreAutoLocalizationSettings.FormatDateTimeUniformly,
                FormatNumberSeparatorsUniformly = coreAutoLocalizationSettings.FormatNumberSeparatorsUniformly
            };
        }

        /// <summary>
        /// Null, or any position other than Suffix or Prefix, gives null.
        /// </summary>
        private static RestCurrencySymbolPosition? Convert(CurrencySymbolPosition? currencySymbolPosition)
        {
            if (currencySymbolPosition.HasValue)
            {
                switch (currencySymbolPosition.Value)
                {
                    case CurrencySymbolPosition.Suffix:
                        return RestCurrencySymbolPosition.AfterAmount;
                    case CurrencySymbolPosition.Prefix:
                        return RestCurrencySymbolPosition.BeforeAmount;
                }
            }

            return null;
        }

        /// <summary>
        /// Copies the seven listed recognizer flags one at a time into the REST flag enum, so the
        /// two enums don't need matching bit values. For example, RecognizeDates | RecognizeNumbers
        /// gives the REST RecognizeDates | RecognizeNumbers. Any flag outside these seven is
        /// dropped.
        /// </summary>
        private static RestBuiltinRecognizers Convert(BuiltinRecognizers recognizers)
        {
            RestBuiltinRecognizers result = 0;

            if (recognizers.HasFlag(BuiltinRecognizers.RecognizeDates))
            {
                result |= RestBuiltinRecognizers.RecognizeDates;
            }
            if (recognizers.HasFlag(BuiltinRecognizers.RecognizeTimes))
            {
                result |= RestBuiltinRecognizers.RecognizeTimes;
            }
            if (recognizers.HasFlag(BuiltinRecognizers.RecognizeNumbers))
            {
                result |= RestBuiltinRecognizers.RecognizeNumbers;
            }
            if (recognizers.HasFlag(BuiltinRecognizers.RecognizeAcronyms))
            {
                result |= RestBuiltinRecognizers.RecognizeAcronyms;
            }
            if (recognizers.HasFlag(BuiltinRecognizers.RecognizeVariables))
            {
                result |= RestBuiltinRecognizers.RecognizeVariables;
            }
            if (recognizers.HasFlag(BuiltinRecognizers.RecognizeMeasurements))
            {
                result |= RestBuiltinRecognizers.RecognizeMeasurements;
            }
            if (recognizers.HasFlag(BuiltinRecognizers.RecognizeAlphaNumeric))
            {
                result |= RestBuiltinRecognizers.RecognizeAlphaNumeric;
            }

            return result;
        }

        /// <summary>
        /// ApplicationSettings and any unlisted value map to FromDocument, and only Manual maps to
        /// FromMemory.
        /// </summary>
        private static RestLocalizationParametersSource Convert(LocalizationParametersSource localizationParametersSource)
        {
            switch (localizationParametersSource)
            {
                case LocalizationParametersSource.ApplicationSettings:
                    return RestLocalizationParametersSource.FromDocument;
                case LocalizationParametersSource.Manual:
                    return RestLocalizationParametersSource.FromMemory;
                default:
                    return RestLocalizationParametersSource.FromDocument;
            }
        }

        /// <summary>
        /// UseDefaultSettings and any unlisted mode fall through to Auto, so this mapping never
        /// throws.
        /// </summary>
        private static RestUnitSeparationMode Convert(UnitSeparationMode unitSeparationMode)
        {
            switch (unitSeparationMode)
            {
                case UnitSeparationMode.SetSeparatorThenUseSpace:
                    return RestUnitSeparationMode.InsertNonbreakingSpace;
                case UnitSeparationMode.UseNoSeparator:
                    return RestUnitSeparationMode.DeleteWhitespace;
                case UnitSeparationMode.UseSpace:
                    return RestUnitSeparationMode.InsertSpace;
                case UnitSeparationMode.UseSetSeparator:
                    return RestUnitSeparationMode.InsertSpecifiedSeparator;
                case UnitSeparationMode.UseDefaultSettings:
                default:
                    return RestUnitSeparationMode.Auto;
            }
        }

        /// <summary>
        /// Only Continue and StopOnFirstMatch are mapped, and any other value throws
        /// ArgumentException.
        /// </summary>
        private static RestContinuation Convert(Continuation continuation)
        {
            switch (continuation)
            {
                case Continuation.Continue:
                    return RestContinuation.ExecuteAll;
                case Continuation.StopOnFirstMatch:
                    return RestContinuation.StopAfterFirst;
                default:
                    throw new ArgumentException("continuation");
            }
        }

        /// <summary>
        /// All seven confirmation levels map by name, and any other value throws ArgumentException.
        /// </summary>
        private static RestConfirmationLevel Convert(Garletor.Core.Globalization.ConfirmationLevel level)
        {
            switch (level)
            {
                case Garletor.Core.Globalization.ConfirmationLevel.Unspecified:
                    return RestConfirmationLevel.Unspecified;
                case Garletor.Core.Globalization.ConfirmationLevel.Draft:
                    return RestConfirmationLevel.Draft;
                case Garletor.Core.Globalization.ConfirmationLevel.Translated:
                    return RestConfirmationLevel.Translated;
                case Garletor.Core.Globalization.ConfirmationLevel.ApprovedTranslation:
                    return RestConfirmationLevel.ApprovedTranslation;
                case Garletor.Core.Globalization.ConfirmationLevel.ApprovedSignOff:
                    return RestConfirmationLevel.ApprovedSignOff;
                case Garletor.Core.Globalization.ConfirmationLevel.RejectedTranslation:
                    return RestConfirmationLevel.RejectedTranslation;
                case Garletor.Core.Globalization.ConfirmationLevel.RejectedSignOff:
                    return RestConfirmationLevel.RejectedSignOff;
                default:
                    throw new ArgumentException("level");
            }
        }

        /// <summary>
        /// Both the field collection and each field's picklist collection are marked loaded, even
        /// when empty. Each field gets one picklist item per server value, with the value id used
        /// as both Id and UniqueId. field.Values must be non-null even for non-picklist fields.
        /// Type codes the reverse Convert doesn't list become FieldValueType.Unknown.
        /// </summary>
        private static ItemCollection<FieldEntity> CreateFieldCollection(List<RestField> fields)
        {
            var fieldsCollection = new ItemCollection<FieldEntity>();
            fieldsCollection.IsLoaded = true;
            foreach (var field in fields)
            {
                var newField = new FieldEntity
                {
                    Id = new ItemIdentity(field.FieldId),
                    UniqueId = field.FieldId,
                    Name = field.Name,
                    ValueType = Convert(field.Type),
                    PickListItems = new ItemCollection<PicklistItemEntity>
                    {
                        IsLoaded = true
                    }
                };
                foreach (var value in field.Values)
                {
                    var pickListItem = new PicklistItemEntity
                    {
                        Id = new ItemIdentity(value.Id),
                        UniqueId = value.Id,
                        Name = value.Name
                    };
                    newField.PickListItems.Add(pickListItem);
                }
                fieldsCollection.Add(newField);
            }
            return fieldsCollection;
        }

        #endregion

        #region Search result converters - TMS to CORE

        /// <summary>
        /// Keeps the fragment's source feature start, feature count and significant-feature count,
        /// then converts each result in server order.
        /// </summary>
        private static SubsegmentSearchResults ToCoreSubsegmentSearchResults(RestSubsegmentSearchResults restSubsegmentSearchResults, IBcmToTransUnitConverter bcmToTransUnitConverter)
        {
            var coreSubsegmentSearchResults = new SubsegmentSearchResults(restSubsegmentSearchResults.SourceFeatureStartIndex, restSubsegmentSearchResults.SourceFeatureCount, restSubsegmentSearchResults.SignificantFeatureCount);

            foreach (var r in restSubsegmentSearchResults.Results)
            {
                coreSubsegmentSearchResults.Add(ToCoreSubsegmentSearchResult(r, bcmToTransUnitConverter));
            }

            return coreSubsegmentSearchResults;
        }

        /// <summary>
        /// Returns null when the BCM payload decodes to no translation unit. Otherwise the match,
        /// query and translation token spans, the match type, the feature string and the confidence
        /// go to the constructor. The shared ToCoreSearchResult then fills in the proposal,
        /// context, placeables and scoring.
        /// </summary>
        private static SubsegmentSearchResult ToCoreSubsegmentSearchResult(RestSubsegmentSearchResult restSearchResult, IBcmToTransUnitConverter bcmToTransUnitConverter)
        {
            var tu = bcmToTransUnitConverter.BcmToTranslationUnits(restSearchResult.MemoryTranslationUnit).FirstOrDefault();
            if (tu == null)
                return null;

            var coreSubsegmentSearchResult = new SubsegmentSearchResult(tu,
                restSearchResult.MatchTokenIndex, restSearchResult.MatchTokenCount,
                restSearchResult.QueryTokenIndex, restSearchResult.QueryTokenCount,
                restSearchResult.TranslationTokenIndex, restSearchResult.TranslationTokenCount, ToCoreSubsegmentMatchType(restSearchResult.MatchType),
                restSearchResult.TranslationFeatureString, restSearchResult.Confidence);

            ToCoreSearchResult(coreSubsegmentSearchResult, restSearchResult, bcmToTransUnitConverter);
            return coreSubsegmentSearchResult;
        }

        internal static SubsegmentMatchType ToCoreSubsegmentMatchType(RestSubsegmentMatchType matchType)
        {
            // Any value that is not Baseline becomes Full.
            return matchType == RestSubsegmentMatchType.Baseline ? SubsegmentMatchType.Baseline : SubsegmentMatchType.Full;
        }

        /// <summary>
        /// Only Unknown is replaced, with TM, and a unit that already has an origin keeps it.
        /// </summary>
        internal static void EnsureValidTranslationOrigin(TranslationUnit translationUnit)
        {
            if (translationUnit.Origin == TranslationUnitOrigin.Unknown)
            {
                translationUnit.Origin = TranslationUnitOrigin.TM;
            }
        }

        /// <summary>
        /// The memory unit's origin is normalized and its InsertDate is overwritten with the
        /// current local time, and a decoded proposal gets the same treatment. The base-data
        /// overload runs last, whether or not a proposal exists.
        /// </summary>
        private static void ToCoreSearchResult(SearchResult coreSearchResult, RestSearchResult restSearchResult, IBcmToTransUnitConverter bcmToTransUnitConverter)
        {
            if (coreSearchResult.MemoryTranslationUnit != null)
            {
                EnsureValidTranslationOrigin(coreSearchResult.MemoryTranslationUnit);

                coreSearchResult.MemoryTranslationUnit.InsertDate = DateTime.Now;
            }

            if (restSearchResult.TranslationProposal != null)
            {
                // The proposal is decoded with the extra flag set to true. If nothing decodes,
                // FirstOrDefault returns null and the proposal is left null.
                coreSearchResult.TranslationProposal = bcmToTransUnitConverter.BcmToTranslationUnits(restSearchResult.TranslationProposal,true).FirstOrDefault();

                if (coreSearchResult.TranslationProposal != null)
                {
                    EnsureValidTranslationOrigin(coreSearchResult.TranslationProposal);
                    coreSearchResult.TranslationProposal.InsertDate = DateTime.Now;
                }
            }
            ToCoreSearchResult(coreSearchResult, restSearchResult);
        }

        /// <summary>
        /// Copies the data shared by segment and subsegment results. Memory placeables and
        /// placeable associations are set only when the server sent them; otherwise they keep
        /// whatever the result already had.
        /// </summary>
        internal static void ToCoreSearchResult(SearchResult coreSearchResult, RestSearchResultBase restSearchResult)
        {
            coreSearchResult.CascadeEntryIndex = restSearchResult.CascadeEntryIndex;
            // ContextData must be non-null, and only its left source and left target values are
            // used.
            coreSearchResult.ContextData = new TuContext(restSearchResult.ContextData.LeftSource,
                restSearchResult.ContextData.LeftTarget);

            if (restSearchResult.MemoryPlaceables != null)
            {
                coreSearchResult.MemoryPlaceables = ToMemoryPlaceables(restSearchResult.MemoryPlaceables);
            }
            if (restSearchResult.PlaceableAssociations != null)
            {
                coreSearchResult.PlaceableAssociations = ToPlaceableAssociations(restSearchResult.PlaceableAssociations);
            }
            coreSearchResult.ScoringResult = ToScoringResult(restSearchResult.ScoringResult);
        }

        /// <summary>
        /// Each association pairs a document-side placeable with a memory-side one, both built as
        /// in ToMemoryPlaceables. Document and Memory must be non-null, and an unknown type name
        /// throws ArgumentException.
        /// </summary>
        internal static List<PlaceableAssociation> ToPlaceableAssociations(List<RestPlaceableAssociation> restPlaceableAssociations)
        {
            return restPlaceableAssociations.Select(pa => new PlaceableAssociation(
                new Placeable
                {
                    SourceTokenIndex = pa.Document.SourceTokenIndex,
                    TargetTokenIndex = pa.Document.TargetTokenIndex,
                    Type = (PlaceableType)Enum.Parse(typeof(PlaceableType), pa.Document.Type)
                },
                new Placeable
                {
                    SourceTokenIndex = pa.Memory.SourceTokenIndex,
                    TargetTokenIndex = pa.Memory.TargetTokenIndex,
                    Type = (PlaceableType)Enum.Parse(typeof(PlaceableType), pa.Memory.Type)
                }
                )).ToList();
        }
        internal static List<Placeable> ToMemoryPlaceables(List<RestPlaceable> restMemoryPlaceables)
        {
            return restMemoryPlaceables.Select(p => new Placeable
            {
                SourceTokenIndex = p.SourceTokenIndex,
                TargetTokenIndex = p.TargetTokenIndex,
                Type = (PlaceableType)Enum.Parse(typeof(PlaceableType), p.Type)
            }).ToList();
        }
        /// <summary>
        /// The argument must be non-null. Penalty types are parsed from names case-sensitively.
        /// Edit distance and concordance ranges are converted only when present, and each range
        /// keeps the index and position of its From and Into ends. An empty TextContextMatch leaves
        /// the default value.
        /// </summary>
        internal static ScoringResult ToScoringResult(RestScoringResult restScoringResult)
        {
            var scoringResult = new ScoringResult();
            if (restScoringResult.AppliedPenalties != null)
            {
                scoringResult.AppliedPenalties = restScoringResult.AppliedPenalties.Select(ap => new AppliedPenalty(ap.FilterName, ap.Malus)
                {
                    Type = (PenaltyType)Enum.Parse(typeof(PenaltyType), ap.Type)
                }).ToList();
            }
            scoringResult.BaseScore = restScoringResult.BaseScore;
            scoringResult.IsStructureContextMatch = restScoringResult.IsStructureContextMatch;
            scoringResult.MemoryTagsDeleted = restScoringResult.MemoryTagsDeleted;
            scoringResult.ResolvedPlaceables = restScoringResult.ResolvedPlaceables;
            scoringResult.TagMismatch = restScoringResult.TagMismatch;
            scoringResult.TargetSegmentDiffers = restScoringResult.TargetSegmentDiffers;
            scoringResult.TextReplacements = restScoringResult.TextReplacements;
            scoringResult.PlaceableFormatChanges = restScoringResult.PlaceableFormatChanges;
            if (restScoringResult.EditDistance != null)
            {
                scoringResult.EditDistance = ToEditDistance(restScoringResult.EditDistance);
            }
            if (restScoringResult.MatchingConcordanceRanges != null)
            {
                scoringResult.MatchingConcordanceRanges = restScoringResult.MatchingConcordanceRanges.Select(cr => new SegmentRange
                {
                    From = new SegmentPosition(cr.From.Index, cr.From.Position),
                    Into = new SegmentPosition(cr.Into.Index, cr.Into.Position)
                }).ToList();
            }
            if (!string.IsNullOrEmpty(restScoringResult.TextContextMatch))
            {
                scoringResult.TextContextMatch = (TextContextMatch)Enum.Parse(typeof(TextContextMatch), restScoringResult.TextContextMatch);
            }
            return scoringResult;
        }

        /// <summary>
        /// Starts from the source and target object counts and the total distance, then adds the
        /// items in order. Operation and Resolution names are parsed ignoring case, unlike the
        /// other enum parses here, and Items must be non-null.
        /// </summary>
        internal static EditDistance ToEditDistance(RestEditDistance rest)
        {
            var editDistance = new EditDistance(rest.SourceObjectCount, rest.TargetObjectCount, rest.Distance);
            foreach (var item in rest.Items)
            {
                editDistance.Add(new Garletor.LanguagePlatform.Core.EditDistance.EditDistanceItem
                {
                    Costs = item.Costs,
                    MoveSourceTarget = item.MoveSourceTarget,
                    MoveTargetSource = item.MoveTargetSource,
                    Operation = (EditOperation)Enum.Parse(typeof(EditOperation), item.Operation, true),
                    Resolution = (EditDistanceResolution)Enum.Parse(typeof(EditDistanceResolution), item.Resolution, true),
                    Source = item.Source,
                    Target = item.Target
                });
            }
            return editDistance;
        }
        #endregion
        /// <summary>
        /// Any value that is not Baseline becomes Full. This mirrors
        /// ToCoreSubsegmentMatchType.
        /// </summary>
        private static RestSubsegmentMatchType ConvertSubsegmentMatchType(SubsegmentMatchType type)
        {
            return type == SubsegmentMatchType.Baseline ? RestSubsegmentMatchType.Baseline : RestSubsegmentMatchType.Full;
        }
    }
}
