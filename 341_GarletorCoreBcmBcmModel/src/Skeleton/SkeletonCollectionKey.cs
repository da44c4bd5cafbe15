namespace Garletor.Core.Bcm.BcmModel.Skeleton
{
    /// <summary>
    /// Looks an item of a skeleton collection up by its id (not its position).
    /// </summary>
    public struct SkeletonCollectionKey
    {
        private SkeletonCollectionKey(int id)
        {
            Id = id;
        }

        public int Id { get; }

        public static SkeletonCollectionKey From(int id) => new SkeletonCollectionKey(id);
    }
}
