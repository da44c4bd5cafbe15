/*
 * Declares conversion from JSON text to typed objects and back, behind an interface.
 */
namespace Garletor.AppStoreIntegration.Helpers.Interface
{
    public interface IJsonConverter
    {
        T DeserializeObject<T>(string toBeDeserialized);
        string SerializeObject(object toBeSerialized);
    }
}
