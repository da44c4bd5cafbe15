using Newtonsoft.Json;

namespace Garletor.Core.FineGrainedAlignment
{
	/// <summary>
	/// Identifies a corpus of source/target pairs a translation model can be built from (a
	/// translation memory). Stored as JSON that names the concrete type, so that the kind of
	/// corpus comes back with it.
	/// </summary>
	public abstract class AlignableCorpusId
	{
		private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
		{
			TypeNameHandling = TypeNameHandling.Objects
		};

		public string ToJsonSerialization()
		{
			return JsonConvert.SerializeObject(this, Settings);
		}

		public static AlignableCorpusId FromJsonSerialization(string json)
		{
			return (AlignableCorpusId)JsonConvert.DeserializeObject(json, Settings);
		}
	}
}
