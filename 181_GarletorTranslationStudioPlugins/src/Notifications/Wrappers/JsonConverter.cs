/*
 * Implements IJsonConverter with Newtonsoft.Json, using one shared settings object for both
 * directions.
 */
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers.Interface;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers
{
	/// <summary>
	/// JSON with camel-case names, as the community writes it.
	/// </summary>
	public class JsonConverter : IJsonConverter
	{
		/// <summary>
		/// Camel-case names apply when writing; Newtonsoft matches property names
		/// case-insensitively when reading, so PascalCase input still binds.
		/// </summary>
		private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
		{
			ContractResolver = new CamelCasePropertyNamesContractResolver()
		};

		public T Deserialize<T>(string json) => JsonConvert.DeserializeObject<T>(json, Settings);

		public string Serialize(object value) => JsonConvert.SerializeObject(value, Settings);
	}
}
