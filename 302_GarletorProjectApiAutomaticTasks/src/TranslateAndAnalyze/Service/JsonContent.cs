/*
 * Builds a UTF-8 application/json request body by serializing a value with Newtonsoft.Json. Unless
 * the caller passes other settings, it writes camel-case names and leaves out nulls.
 */
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Service
{
	internal class JsonContent<T> : StringContent
	{
		public JsonContent(T content, JsonSerializerSettings jsonSerializerSettings = null)
			: base(JsonConvert.SerializeObject(content, jsonSerializerSettings ?? DefaultSerializerSettings()),
				Encoding.UTF8, "application/json")
		{
		}

		private static JsonSerializerSettings DefaultSerializerSettings()
		{
			// Unlike the reading defaults, default values such as 0 or false are still written
			// here; only nulls are skipped. DateParseHandling applies only to reading, so it has
			// no effect on serialization.
			return new JsonSerializerSettings
			{
				NullValueHandling = NullValueHandling.Ignore,
				DefaultValueHandling = DefaultValueHandling.Include,
				DateParseHandling = DateParseHandling.None,
				ContractResolver = new CamelCasePropertyNamesContractResolver()
			};
		}
	}
}
