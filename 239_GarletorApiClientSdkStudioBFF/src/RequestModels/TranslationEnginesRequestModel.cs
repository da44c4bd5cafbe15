/*
 * Carries folders, languages, a location id and an access query without serializer attributes, so
 * naming and nulls follow the caller's serializer settings.
 */
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.RequestModels
{
    public class TranslationEnginesRequestModel
    {
        public FoldersModelResponse Folders { get; set; }

        public string SourceLanguage { get; set; }

        public List<string> TargetLanguages { get; set; }

        public string LocationId { get; set; }

        public string AccessQuery { get; set; }
    }
}
