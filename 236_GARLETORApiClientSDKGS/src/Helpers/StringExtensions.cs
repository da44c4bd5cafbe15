using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GARLETOR.ApiClientSDK.GS.Helpers
{
    /// <summary>
    /// Reads the text a server error reply carries.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Gives the "message" of a JSON error body (in any case); a body that is not such JSON is
        /// given back as it is.
        /// </summary>
        public static string ParseResponseForMessage(this string response)
        {
            if (string.IsNullOrWhiteSpace(response))
            {
                return response;
            }

            try
            {
                var json = JToken.Parse(response) as JObject;
                var message = json?.GetValue("message", System.StringComparison.OrdinalIgnoreCase);
                return message != null && message.Type == JTokenType.String ? (string)message : response;
            }
            catch (JsonException)
            {
                return response;
            }
        }
    }
}
