using System.Collections.Concurrent;
using Garletor.Platform.Interfaces.Services;

namespace Garletor.Desktop.Platform.Implementation.Services
{
	/// <summary>
	/// Values the application's parts share for the length of the session, by key.
	/// Get gives the type's default for a key never set or set with another type.
	/// </summary>
	internal class MetadataRepository : IMetadataRepository
	{
		private readonly ConcurrentDictionary<string, object> _values = new ConcurrentDictionary<string, object>();

		public void Set<T>(string key, T value)
		{
			_values[key] = value;
		}

		public T Get<T>(string key)
		{
			return _values.TryGetValue(key, out var value) && value is T typed ? typed : default(T);
		}
	}
}
