/*
 * Converts between objects and JSON text, in both directions.
 */
namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers.Interface
{
	public interface IJsonConverter
	{
		T Deserialize<T>(string json);

		string Serialize(object value);
	}
}
