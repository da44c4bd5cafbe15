using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.Core.Globalization.UnitMetadata
{
	/// <summary>
	/// The unit metadata of one language, the JSON root of a UnitMetadataSet_*.json file.
	/// </summary>
	public class UnitMetadataSet
	{
		public string LanguageCode { get; set; }

		public List<UnitMetadata> UnitMetadataList { get; set; }

		public static UnitMetadataSet DeserializeObject(string json)
		{
			return JsonConvert.DeserializeObject<UnitMetadataSet>(json);
		}
	}
}
