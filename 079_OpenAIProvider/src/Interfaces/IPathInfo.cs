/*
 * Contract supplying file locations for stored connections and provider settings.
 */
namespace OpenAI.Provider.Interfaces
{
    public interface IPathInfo
    {
        string ConnectionsFilePath { get; }
        string ProviderSettingsFilePath { get; }
    }
}
