namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Why a plug-in's reference to a product assembly is not valid.
    /// </summary>
    public enum GarletorAssemblyReferenceError
    {
        /// <summary>
        /// The referenced assembly is not part of the public API.
        /// </summary>
        GarletorAssemblyNotPublic,

        /// <summary>
        /// The installed assembly is older than the one referenced.
        /// </summary>
        GarletorAssemblyVersionOlder,

        /// <summary>
        /// The installed assembly is newer than the one referenced.
        /// </summary>
        GarletorAssemblyVersionNewer
    }
}
