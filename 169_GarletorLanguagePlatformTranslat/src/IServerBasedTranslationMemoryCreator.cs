using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Creates SDLX translation memories based on a list of inputs uploading them to a server.
    /// </summary>
    public interface IServerBasedTranslationMemoryCreator : ITranslationMemoryCreator
    {
        /// <summary>
        /// Gets or sets the translation provider server used to create translation memories.
        /// </summary>
        TranslationProviderServer TranslationProviderServer
        {
            // Server, parent resource group path and container are all set by the caller before
            // creation; none of them has a value given here.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the parent resource group path.
        /// </summary>
        string ParentResourceGroupPath
        {
            // Path of the resource group under which the created memories are placed on the
            // server.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the container.
        /// </summary>
        TranslationMemoryContainer Container
        {
            // Container on the server that holds the created memories.
            get;
            set;
        }
    }
}
