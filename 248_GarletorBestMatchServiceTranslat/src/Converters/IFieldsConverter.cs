using Garletor.LanguagePlatform.TranslationMemory;
using System.Collections.Generic;

namespace Garletor.BestMatchService.TranslationProvider.Converters
{
    /// <summary>
    /// Maps Studio field values to the two field models used by the service.
    /// </summary>
    public interface IFieldsConverter
    {
        /// <summary>
        /// Converts the given Studio fields to the dotnet translation follow-up fields
        /// </summary>
        /// <param name="studioFields">The Studio fields collection</param>
        /// <returns>The returned dotnet translation follow-up fields</returns>
        ICollection<Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels.Field> FromCoreTmFieldsToApiClientFeedbackFields(FieldValues studioFields);

        /// <summary>
        /// Converts the given Studio fields to the dotnet translation model fields
        /// </summary>
        /// <param name="studioFields">The Studio fields collection</param>
        /// <returns>The given dotnet translation model fields</returns>
        ICollection<Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels.FieldValue> ConvertCoreTmToDotnetTranslationModelFieldValues(FieldValues studioFields);
    }
}
