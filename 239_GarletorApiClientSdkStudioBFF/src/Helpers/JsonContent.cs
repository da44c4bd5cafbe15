/*
 * Wraps any object as an HTTP request body. The constructor serializes it with Json.NET to a UTF-8
 * string labelled application/json. It uses camel-cased, null-omitting defaults unless the caller
 * passes settings of its own.
 */
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Helpers
{
	public class JsonContent<T> : StringContent
	{
		/// <summary>
		/// Passed settings replace the defaults entirely, so none of the camel-case or null rules
		/// are merged in.
		/// </summary>
		public JsonContent(T content, JsonSerializerSettings jsonSerializerSettings = null)
			: base(JsonConvert.SerializeObject(content, jsonSerializerSettings ?? DefaultSerializerSettings()),
				Encoding.UTF8, "application/json")
		{
		}

		private static JsonSerializerSettings DefaultSerializerSettings()
		{
			// A fresh settings object is built on each call, so no caller shares or mutates
			// another's instance.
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
