/*
 * Turns each insight of a translation-service response into an ImportResult, mapping action and
 * error-code text to enums and the unit id to a token numbered 0. Both overloads return an empty
 * list when Success is false, the response is null or it has no insights.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetFeedbackModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels;
using Action = Garletor.LanguagePlatform.TranslationMemory.Action;
using UpdateFeedbackResponse = Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetFeedbackModels.UpdateFeedbackResponse;
using AddOrUpdateTUsResponse = Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.AddOrUpdateTUsResponse;

namespace Garletor.BestMatchService.TranslationProvider.Converters;

public static class ImportResultBuilder
{
    public static List<ImportResult> Build(UpdateFeedbackResponse response)
    {
        // For a null response this comparison is false, so control falls through to the
        // null-propagating query, whose ?? then yields the empty list.
        if (response?.Success == false)
        {
            return new List<ImportResult>();
        }

        return response?.Insights?.Select(insight => new ImportResult
        {
            Action = Enum.TryParse(insight.Action, out Action actionEnumValue) ? actionEnumValue : Action.Unknown,
            ErrorCode = Enum.TryParse(insight.ErrorCode, out ErrorCode errorCodeEnumValue) ? errorCodeEnumValue : ErrorCode.NoError,
            TuId = new PersistentObjectToken(0, new Guid(insight.TranslationUnitId))
        }).ToList() ?? new List<ImportResult>();
    }

    public static List<ImportResult> Build(AddOrUpdateTUsResponse response)
    {
        if (response?.Success == false)
        {
            return new List<ImportResult>();
        }

        return response?.Insights?.Select(insight => new ImportResult
        {
            Action = Enum.TryParse(insight.Action, out Action actionEnumValue) ? actionEnumValue : Action.Unknown,
            ErrorCode = Enum.TryParse(insight.ErrorCode, out ErrorCode errorCodeEnumValue) ? errorCodeEnumValue : ErrorCode.NoError,
            TuId = new PersistentObjectToken(0, insight.TranslationUnitId)
        }).ToList() ?? new List<ImportResult>();
    }
}
