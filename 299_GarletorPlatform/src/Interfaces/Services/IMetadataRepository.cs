namespace Garletor.Platform.Interfaces.Services
{
    /// <summary>
    /// Keeps values by key for the running application, so that one part can hand data to another
    /// (e.g. a batch task's word counts to the translation provider that runs after it).
    /// </summary>
    public interface IMetadataRepository
    {
        /// <summary>
        /// Stores <paramref name="value"/> under <paramref name="key"/>, replacing what was there.
        /// </summary>
        void Set<T>(string key, T value);

        /// <summary>
        /// The value stored under <paramref name="key"/>, or the type's default when there is none.
        /// </summary>
        T Get<T>(string key);
    }
}
