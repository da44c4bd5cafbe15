using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.Core.Bcm.BcmModel.Serialization
{
    /// <summary>
    /// The JSON serializer settings for the bilingual content model: markup items by their "type", enumerations by name.
    /// </summary>
    public static class BcmSerializerSetup
    {
        /// <summary>
        /// One settings object shared by its users (a change made by one applies to all).
        /// </summary>
        public static JsonSerializerSettings RequiredOptOutNewtonsoftSettings { get; } = CreateSettings();

        /// <summary>
        /// New settings, for a user that changes them.
        /// </summary>
        public static JsonSerializerSettings CreateSettings()
        {
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore,
                DateTimeZoneHandling = DateTimeZoneHandling.Utc,
                ObjectCreationHandling = ObjectCreationHandling.Auto
            };
            settings.Converters.Add(new StringEnumConverter());
            settings.Converters.Add(new MarkupDataConverter());
            return settings;
        }
    }
}
