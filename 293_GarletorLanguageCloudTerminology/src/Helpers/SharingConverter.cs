/*
 * Turns sharing responses from the API client SDK into this project's own sharing response types
 * by writing the SDK object to JSON and reading it back. Only members whose serialized names match
 * the JsonProperty names on the local types are carried over; the rest keep their defaults. A null
 * input gives an empty instance rather than null.
 */
namespace Garletor.LanguageCloud.TerminologyProvider.Helpers
{
    using Newtonsoft.Json;
    using Garletor.LanguageCloud.TerminologyProvider.Integration.Sharing;

    public static class SharingConverter
    {
        /// <summary>
        /// These settings apply only when the intermediate JSON is read back; the SDK object is
        /// written with Json.NET's default settings.
        /// </summary>
        private static readonly JsonSerializerSettings DefaultJsonSerializerSettings = new JsonSerializerSettings()
        {
            DefaultValueHandling = DefaultValueHandling.Ignore,
            NullValueHandling = NullValueHandling.Ignore
        };

        public static SharingActivationResponse ConvertToSharingActivationResponse(Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.SharingActivationResponse response)
        {
            // Returning an empty object with all members null means callers need no null check on
            // the result itself.
            if (response == null)
            {
                return new SharingActivationResponse();
            }

            var json = JsonConvert.SerializeObject(response);
            return JsonConvert.DeserializeObject<SharingActivationResponse>(json, DefaultJsonSerializerSettings);
        }

        public static ListSharingTokensResponse ConvertToListSharingTokensResponse(Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.ListSharingTokensResponse response)
        {
            if (response == null)
            {
                return new ListSharingTokensResponse();
            }

            var json = JsonConvert.SerializeObject(response);
            return JsonConvert.DeserializeObject<ListSharingTokensResponse>(json, DefaultJsonSerializerSettings);
        }
    }
}
