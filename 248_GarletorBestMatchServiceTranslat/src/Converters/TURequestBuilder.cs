/*
 * Builds translation memory requests for the translation service from translation units. For add
 * or update, masked units with TmNoLookup origin are first promoted to TM, then all units are
 * converted to BCM JSON with line breaks removed and wrapped in a request carrying the profile id,
 * language pair and mask, with either default overwrite settings or the caller's ImportSettings.
 * BuildAsync also writes each masked unit's previous translation hash into its BCM segment before
 * serializing. BuildForDelete produces a delete request scoped to one unit's resource id.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.RequestModels;
using Garletor.Core.Bcm.BcmConverters;
using Garletor.Core.Bcm.BcmConverters.Common;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Collections;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationResourcesApi.TM.Common;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.BestMatchService.TranslationProvider.Converters
{
	public class TURequestBuilder
	{
		private readonly string _profileId;

		private readonly LanguagePair _languagePair;

		/// <summary>
		/// Configured once in the constructor for real conversion with user name system fields
		/// included, and shared by every build method.
		/// </summary>
		private readonly TransUnitToBcmConverter _transUnitToBcmConverter;

		private readonly IFieldsConverter _fieldsConverter;

		private const string InputFormatBcm = "json-bcm";

		public TURequestBuilder(string profileId, LanguagePair languagePair, IFieldsConverter fieldsConverter)
		{
			_profileId = profileId;
			_languagePair = languagePair;
			_fieldsConverter = fieldsConverter;
			_transUnitToBcmConverter = new TransUnitToBcmConverter(new TransUnitConversionSettings
			{
				ConversionType = TransUnitConversionType.Real,
				IncludeUserNameSystemFields = true
			}, LanguageRegistryApi.Instance.CultureMetadataManager);
		}

		/// <summary>
		/// The origin update must run before conversion so the JSON carries it; the mask goes into
		/// the request unchanged, and every unit is converted whether masked or not.
		/// </summary>
		public AddOrUpdateTUsRequest Build(TranslationUnit[] translationUnits, bool[] mask)
		{
			UpdateTranslationUnitsOrigin(translationUnits, mask);
			string json = ConvertTranslationUnitToJSON(translationUnits);
			return CreateFeedbackRequest(json, mask);
		}

		public AddOrUpdateTUsRequest Build(TranslationUnit[] translationUnits, bool[] mask, ImportSettings settings)
		{
			UpdateTranslationUnitsOrigin(translationUnits, mask);
			string json = ConvertTranslationUnitToJSON(translationUnits);
			return CreateFeedbackRequest(settings, json, mask);
		}

		/// <summary>
		/// Indexes mask and previousTranslationHashes by paragraph unit position in the first file
		/// of the converted document, so both arrays need at least as many entries as there are
		/// paragraph units, which the loop treats as lining up with translationUnits. Only the
		/// first segment pair of each masked unit gets the hash.
		/// </summary>
		public async Task<AddOrUpdateTUsRequest> BuildAsync(TranslationUnit[] translationUnits, bool[] mask, int[] previousTranslationHashes, ImportSettings settings)
		{
			UpdateTranslationUnitsOrigin(translationUnits, mask);
			Document document = await _transUnitToBcmConverter.ConvertToBcmDocumentAsync(translationUnits).ConfigureAwait(continueOnCapturedContext: false);
			ParagraphUnitCollection paragraphUnits = document.Files[0].ParagraphUnits;
			for (int i = 0; i < paragraphUnits.Count; i++)
			{
				if (mask[i])
				{
					SegmentPair segmentPair = paragraphUnits[i].SegmentPairs.FirstOrDefault();
					// The hash goes on the target segment when there is one, otherwise on the
					// source segment.
					if (segmentPair.Target != null)
					{
						SetTranslationOriginHash(previousTranslationHashes[i], segmentPair.Target);
					}
					else
					{
						SetTranslationOriginHash(previousTranslationHashes[i], segmentPair.Source);
					}
				}
			}
			string input = Newtonsoft.Json.JsonConvert.SerializeObject(document);
			// Windows line breaks are removed from the serialized JSON, the same as in
			// ConvertTranslationUnitToJSON.
			string json = input.Replace("\r\n", "");
			return CreateFeedbackRequest(settings, json, mask);
		}

		/// <summary>
		/// Changes the units in the caller's array in place; unmasked units and units with other
		/// origins are left alone.
		/// </summary>
		private void UpdateTranslationUnitsOrigin(TranslationUnit[] translationUnits, bool[] mask)
		{
			for (int i = 0; i < translationUnits.Length; i++)
			{
				if (mask[i] && translationUnits[i].Origin == TranslationUnitOrigin.TmNoLookup)
				{
					translationUnits[i].Origin = TranslationUnitOrigin.TM;
				}
			}
		}

		private string ConvertTranslationUnitToJSON(TranslationUnit[] translationUnits)
		{
			// The async conversion is run to completion inside a synchronous call, so both Build
			// overloads stay synchronous.
			string input = Garletor.Core.Globalization.LegacyAsyncHelpers.WrapAsyncCode(() => _transUnitToBcmConverter.ConvertToJsonAsync(translationUnits));
			return input.Replace("\r\n", "");
		}

		/// <summary>
		/// Uses only the given unit's resource id as the scope, a single true mask entry and exact
		/// propagation; no content is set on the request.
		/// </summary>
		public DeleteTURequest BuildForDelete(TranslationUnit translationUnit)
		{
			return new DeleteTURequest
			{
				LanguagePair = GetLanguagePair(_languagePair.SourceCultureName, _languagePair.TargetCultureName),
				Definition = new Definition
				{
					TranslationProfileId = _profileId,
					IncludeInsights = true,
					Settings = new Setting
					{
						Mask = new bool[1] { true },
						Propagation = new Propagation
						{
							Scope = new Scope
							{
								Type = ScopeType.ResourceName,
								Value = TranslationResourceIdUtil.GetTranslationResourceId(translationUnit)
							},
							Strategy = StrategyType.Exact
						}
					}
				}
			};
		}

		/// <summary>
		/// Creates the BCM TranslationOrigin if the segment has none, then stores the hash as its
		/// decimal string; for example -42 becomes "-42".
		/// </summary>
		private void SetTranslationOriginHash(int previousTranslationHash, Garletor.Core.Bcm.BcmModel.Segment segment)
		{
			if (segment.TranslationOrigin == null)
			{
				segment.TranslationOrigin = new Garletor.Core.Bcm.BcmModel.TranslationOrigin();
			}
			segment.TranslationOrigin.OriginalTranslationHash = previousTranslationHash.ToString();
		}

		/// <summary>
		/// Copies the caller's import settings into the request, turning enum values into their
		/// names; a null AlignmentQuality becomes 0, and null ConfirmationLevels stays null.
		/// </summary>
		private AddOrUpdateTUsRequest CreateFeedbackRequest(ImportSettings settings, string text, bool[] mask)
		{
			return new AddOrUpdateTUsRequest
			{
				Content = new TranslationUnitsContent
				{
					Format = InputFormatBcm,
					Text = text
				},
				LanguagePair = GetLanguagePair(_languagePair.SourceCultureName, _languagePair.TargetCultureName),
				Definition = new Definition
				{
					TranslationProfileId = _profileId,
					IncludeInsights = true,
					Settings = new Setting
					{
						AcronymsAutoSubstitution = settings.AcronymsAutoSubstitution,
						CheckMatchingSublanguages = settings.CheckMatchingSublanguages,
						ConfirmationLevels = settings.ConfirmationLevels?.Select((Garletor.Core.Globalization.ConfirmationLevel confirmationLevel) => confirmationLevel.ToString()).ToArray(),
						ExistingFieldsUpdateMode = settings.ExistingFieldsUpdateMode.ToString(),
						ExistingTUsUpdateMode = settings.ExistingTUsUpdateMode.ToString(),
						NewFieldsBehaviour = settings.NewFields.ToString(),
						ImportAsPlainText = settings.PlainText,
						FieldValues = _fieldsConverter.FromCoreTmFieldsToApiClientFeedbackFields(settings.ProjectSettings),
						MinimumAlignmentQuality = settings.AlignmentQuality ?? 0,
						TuProcessingMode = settings.TUProcessingMode.ToString(),
						Mask = mask
					}
				}
			};
		}

		/// <summary>
		/// Used when no ImportSettings are supplied: existing units and fields are overwritten, the
		/// processing mode is a fresh ImportSettings' default, and propagation uses the exact
		/// strategy.
		/// </summary>
		private AddOrUpdateTUsRequest CreateFeedbackRequest(string text, bool[] mask)
		{
			return new AddOrUpdateTUsRequest
			{
				Content = new TranslationUnitsContent
				{
					Format = InputFormatBcm,
					Text = text
				},
				LanguagePair = GetLanguagePair(_languagePair.SourceCultureName, _languagePair.TargetCultureName),
				Definition = new Definition
				{
					TranslationProfileId = _profileId,
					IncludeInsights = true,
					Settings = new Setting
					{
						ExistingTUsUpdateMode = ImportSettings.TUUpdateMode.OverwriteCurrent.ToString(),
						ExistingFieldsUpdateMode = ImportSettings.FieldUpdateMode.Overwrite.ToString(),
						TuProcessingMode = new ImportSettings().TUProcessingMode.ToString(),
						Mask = mask,
						Propagation = new Propagation
						{
							Strategy = StrategyType.Exact
						}
					}
				}
			};
		}

		private Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.LanguagePair GetLanguagePair(string sourceCulture, string targetCulture)
		{
			return new Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.LanguagePair
			{
				Source = sourceCulture,
				Target = targetCulture
			};
		}
	}
}
