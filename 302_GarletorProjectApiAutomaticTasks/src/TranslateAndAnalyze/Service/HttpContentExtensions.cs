/*
 * Reads an HTTP response body as a string and deserializes it to T with Newtonsoft.Json. It uses
 * the caller's settings if given; otherwise it expects camel-case names, ignores nulls and keeps
 * date strings as strings.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Service
{
	public static class HttpContentExtensions
	{
		public static async Task<T> ReadAsJsonAsync<T>(this HttpContent content, JsonSerializerSettings jsonSerializerSettings = null)
		{
			// With IgnoreAndPopulate, a member that has a DefaultValue attribute and is missing
			// from the JSON gets that default. DateParseHandling.None keeps date-like strings from
			// being turned into DateTime.
			var settings = jsonSerializerSettings ??
			               new JsonSerializerSettings
			               {
				               NullValueHandling = NullValueHandling.Ignore,
				               DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate,
				               DateParseHandling = DateParseHandling.None,
				               ContractResolver = new CamelCasePropertyNamesContractResolver()
			               };

			var jsonData = await content.ReadAsStringAsync();
			return JsonConvert.DeserializeObject<T>(jsonData, settings);
		}
	}
}
