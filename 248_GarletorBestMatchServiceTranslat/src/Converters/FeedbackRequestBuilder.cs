/*
 * Turns one translation memory unit into requests for a feedback API: the unit is converted to BCM
 * JSON with CRLF pairs removed and wrapped with the builder's fixed profile id and language pair.
 * The three Build overloads differ in their settings. One copies caller import settings, and one
 * first writes a previous translation hash into the unit's segment. The third uses fixed overwrite
 * modes and scopes propagation to the unit's TranslationResourceID field, which BuildForDelete
 * also uses for a content-free delete request. All state is set in the constructor and only read
 * afterwards.
 */
using System.Linq;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.Feedback.Models;
using Garletor.Core.Bcm.BcmConverters;
using Garletor.Core.Bcm.BcmConverters.Common;
using Garletor.Core.Bcm.BcmModel;
using Garletor.LanguagePlatform.TranslationMemory;
using ImportSettings = Garletor.LanguagePlatform.TranslationMemory.ImportSettings;
using LanguagePair = Garletor.ApiClientSdk.Feedback.Models.LanguagePair;
using TranslationUnit = Garletor.LanguagePlatform.TranslationMemory.TranslationUnit;
using Segment = Garletor.Core.Bcm.BcmModel.Segment;
using Document = Garletor.Core.Bcm.BcmModel.Document;
using TranslationOrigin = Garletor.Core.Bcm.BcmModel.TranslationOrigin;

namespace Garletor.BestMatchService.TranslationProvider.Converters
{
    public class FeedbackRequestBuilder
    {
        /// <summary>
        /// Format label attached to every request content, telling the API the text is BCM JSON.
        /// </summary>
        private const string InputFormatBcm = "json-bcm";
        private readonly string _profileId;
        private readonly Garletor.LanguagePlatform.Core.LanguagePair _languagePair;
        private readonly TransUnitToBcmConverter _transUnitToBcmConverter;

        private readonly IFieldsConverter _fieldsConverter;

        public FeedbackRequestBuilder(string profileId,
            Garletor.LanguagePlatform.Core.LanguagePair languagePair,
            IFieldsConverter fieldsConverter)
        {
            _profileId = profileId;
            _languagePair = languagePair;
            _fieldsConverter = fieldsConverter;
            // Built once per builder and reused by every call, with detailed conversion that keeps
            // user name system fields.
            _transUnitToBcmConverter = new TransUnitToBcmConverter(new TransUnitConversionSettings
            {
                ConversionType = TransUnitConversionType.Detailed,
                IncludeUserNameSystemFields = true,
            });
        }

        public FeedbackRequest Build(TranslationUnit translationUnit,
            ImportSettings settings)
        {
            var text = ConvertTranslationUnitToJSON(translationUnit);
            return CreateFeedbackRequest(settings, text);
        }

        /// <summary>
        /// Unlike the other overloads, this builds the BCM document object first so the hash can be
        /// stamped in, then serializes it with Json.NET instead of the converter's own JSON output.
        /// </summary>
        public FeedbackRequest Build(TranslationUnit translationUnit,
            int previousTranslationHashes, ImportSettings settings)
        {
            var document = BuildBcmDocumentFromTranslationUnits(translationUnit, previousTranslationHashes);
            var serializeObject = JsonConvert.SerializeObject(document);
            // Only "\r\n" pairs are removed; a lone "\n" stays in the text, matching
            // ConvertTranslationUnitToJSON.
            var text = serializeObject.Replace("\r\n", "");

            return CreateFeedbackRequest(settings, text);
        }

        /// <summary>
        /// Takes no import settings: the request uses fixed overwrite modes and propagates to the
        /// unit's resource id, which is an empty string when the field is absent.
        /// </summary>
        public FeedbackRequest Build(TranslationUnit translationUnit)
        {
            var text = ConvertTranslationUnitToJSON(translationUnit);
            return CreateFeedbackRequest(GetTranslationResourceID(translationUnit), text);
        }

        private string ConvertTranslationUnitToJSON(
            TranslationUnit translationUnit)
        {
            // The converter takes a collection, so the single unit is wrapped in a one-element
            // array.
            var text = _transUnitToBcmConverter.ConvertToJson(new[] { translationUnit });
            return text.Replace("\r\n", "");
        }

        public DeleteFeedbackRequest BuildForDelete(TranslationUnit translationUnit)
        {
            // Carries no Content; the delete is identified only by profile, language pair and the
            // explicit resource scope taken from the unit.
            var deleteFeedbackRequest = new DeleteFeedbackRequest
            {
                LanguagePair = GetLanguagePair(_languagePair.SourceCultureName, _languagePair.TargetCultureName),
                Definition = new FeedbackDefinition
                {
                    TranslationProfileId = _profileId,
                    IncludeInsights = true,
                    Settings = new FeedbackSetting()
                    {
                        Mask = new[]
                        {
                            true
                        },
                        Propagation = new Propagation
                        {
                            Scope = new Scope
                            {
                                Type = ScopeType.Resource,
                                Value = GetTranslationResourceID(translationUnit)
                            },
                            Type = StrategyType.Explicit
                        }
                    }
                }
            };
            return deleteFeedbackRequest;
        }

        private Document BuildBcmDocumentFromTranslationUnits(TranslationUnit translationUnit,
            int previousTranslationHashe)
        {
            // Converting a single unit yields a document whose first file's first paragraph unit
            // holds that unit's segment pair, which is the only pair read below.
            var document = _transUnitToBcmConverter.ConvertToBcmDocument(new[] { translationUnit });

            var segmentPair = document.Files[0].ParagraphUnits[0].SegmentPairs.FirstOrDefault();
            // The hash is placed on the target segment when one exists, otherwise on the source
            // segment.
            if (segmentPair.Target != null)
            {
                SetTranslationOriginHash(previousTranslationHashe, segmentPair.Target);
            }
            else
            {
                SetTranslationOriginHash(previousTranslationHashe, segmentPair.Source);
            }

            return document;
        }

        private void SetTranslationOriginHash(int previousTranslationHash, Segment segment)
        {
            // Creates the origin when missing so the hash always has somewhere to go.
            if (segment.TranslationOrigin == null)
            {
                segment.TranslationOrigin = new TranslationOrigin();
            }

            // Stored as decimal text, e.g. 12345 becomes "12345" and -7 becomes "-7".
            segment.TranslationOrigin.OriginalTranslationHash = previousTranslationHash.ToString();
        }

        /// <summary>
        /// Maps each import option to the API settings, converting enums to their names with
        /// ToString. A null ConfirmationLevels stays null, otherwise each level becomes its name.
        /// Project field values go through the fields converter. No Propagation is set here, unlike
        /// the resource-scoped overload.
        /// </summary>
        private FeedbackRequest CreateFeedbackRequest(ImportSettings settings, string text)
        {
            var feedbackRequest = new FeedbackRequest
            {
                Content = new TaggedContent
                {
                    Format = InputFormatBcm,
                    Text = text
                },
                LanguagePair = GetLanguagePair(_languagePair.SourceCultureName, _languagePair.TargetCultureName),
                Definition = new FeedbackDefinition
                {
                    TranslationProfileId = _profileId,
                    IncludeInsights = true,
                    Settings = new FeedbackSetting
                    {
                        AcronymsAutoSubstitution = settings.AcronymsAutoSubstitution,
                        CheckMatchingSublanguages = settings.CheckMatchingSublanguages,
                        ConfirmationLevels = settings.ConfirmationLevels?.Select(confirmationLevel =>
                            confirmationLevel.ToString()).ToArray(),
                        ExistingFieldsUpdateMode = settings.ExistingFieldsUpdateMode.ToString(),
                        ExistingTUsUpdateMode = settings.ExistingTUsUpdateMode.ToString(),
                        NewFieldsBehaviour = settings.NewFields.ToString(),
                        ImportAsPlainText = settings.PlainText,
                        FieldValues = _fieldsConverter.FromCoreTmFieldsToApiClientFeedbackFields(settings.ProjectSettings),
                        MinimumAlignmentQuality = settings.AlignmentQuality,
                        TuProcessingMode = settings.TUProcessingMode.ToString(),
                        Mask = new[]
                        {
                            true
                        },
                    }
                }
            };
            return feedbackRequest;
        }

        /// <summary>
        /// Existing units and fields are overwritten. TuProcessingMode comes from a freshly
        /// constructed ImportSettings, so it is that type's default value, and propagation is
        /// explicit to the given resource.
        /// </summary>
        private FeedbackRequest CreateFeedbackRequest(string translationResourceId, string text)
        {
            var feedbackRequest = new FeedbackRequest
            {
                Content = new TaggedContent
                {
                    Format = InputFormatBcm,
                    Text = text
                },
                LanguagePair = GetLanguagePair(_languagePair.SourceCultureName, _languagePair.TargetCultureName),
                Definition = new FeedbackDefinition
                {
                    TranslationProfileId = _profileId,
                    IncludeInsights = true,
                    Settings = new FeedbackSetting
                    {
                        ExistingTUsUpdateMode = ImportSettings.TUUpdateMode.OverwriteCurrent.ToString(),
                        ExistingFieldsUpdateMode = ImportSettings.FieldUpdateMode.Overwrite.ToString(),
                        TuProcessingMode = new ImportSettings().TUProcessingMode.ToString(),
                        Mask = new[]
                        {
                            true
                        },
                        Propagation = new Propagation
                        {
                            Scope = new Scope
                            {
                                Type = ScopeType.Resource,
                                Value = translationResourceId
                            },
                            Type = StrategyType.Explicit
                        }
                    }
                }
            };
            return feedbackRequest;
        }

        /// <summary>
        /// Every request uses the builder's own culture pair, never one read from the translation
        /// unit.
        /// </summary>
        private LanguagePair GetLanguagePair(string sourceCulture, string targetCulture)
        {
            var languagePair = new LanguagePair
            {
                Source = sourceCulture,
                Target = targetCulture
            };
            return languagePair;
        }

        private string GetTranslationResourceID(TranslationUnit tu)
        {
            // A null unit, a missing field or a null lookup result all give an empty string;
            // otherwise the field value's ToString text is used.
            return tu?.FieldValues.Lookup("TranslationResourceID", FieldValueType.SingleString)?.ToString() ?? string.Empty;
        }
    }
}
