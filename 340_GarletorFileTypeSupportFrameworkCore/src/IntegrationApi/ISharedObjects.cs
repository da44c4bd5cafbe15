namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Objects the components of a conversion share, by id.
    /// </summary>
    public interface ISharedObjects
    {
        /// <summary>
        /// Publishes an object under an id; the resolution says what happens when the id is taken.
        /// </summary>
        void PublishSharedObject(string id, object sharedObject, IdConflictResolution conflictResolution);

        /// <summary>
        /// The object published under the id, or the default when there is none (or it is of another type).
        /// </summary>
        T GetSharedObject<T>(string id);

        bool RemoveSharedObject(string id);
    }
}
