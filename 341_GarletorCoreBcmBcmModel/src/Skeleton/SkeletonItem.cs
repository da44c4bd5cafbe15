using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel.Skeleton
{
    /// <summary>
    /// An item of a file skeleton, referred to by its id.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class SkeletonItem : MetadataContainer
    {
        protected SkeletonItem()
        {
        }

        protected SkeletonItem(int id)
        {
            Id = id;
        }

        [JsonProperty("id")]
        public int Id { get; set; }

        /// <summary>
        /// True when the item says the same as <paramref name="other"/> (whatever their ids).
        /// </summary>
        public abstract bool IsEquivalentTo(SkeletonItem other);

        protected SkeletonItem CloneItem()
        {
            var clone = (SkeletonItem)MemberwiseClone();
            clone.CopyMetadataFrom(this);
            return clone;
        }

        protected bool MetadataEquals(SkeletonItem other)
        {
            if (Metadata.Count != other.Metadata.Count)
            {
                return false;
            }
            foreach (var pair in Metadata)
            {
                if (!other.Metadata.TryGetValue(pair.Key, out var value) || value != pair.Value)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
