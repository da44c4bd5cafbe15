/*
 * Holds one set of formatting as name/value pairs under a skeleton id. Equality looks only at the
 * pairs, not at the id or metadata, and the hash is built from the pairs alone, so groups with
 * equal formatting match in hashed collections and in GetOrAdd.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel.Skeleton
{
    /// <summary>
    /// Formatting values by name (e.g. "Bold" = "True").
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class FormattingGroup : SkeletonItem
    {
        public FormattingGroup()
        {
        }

        public FormattingGroup(int id) : base(id)
        {
        }

        [JsonProperty("items")]
        public Dictionary<string, string> Items { get; set; } = new Dictionary<string, string>();

        public FormattingGroup Clone()
        {
            var clone = (FormattingGroup)CloneItem();
            // Gives the clone its own dictionary, so adding or changing its items leaves the
            // original's items untouched.
            clone.Items = Items.ToDictionary(pair => pair.Key, pair => pair.Value);
            return clone;
        }

        public override bool IsEquivalentTo(SkeletonItem other)
        {
            return other is FormattingGroup group && group.Items.Count == Items.Count
                && Items.All(pair => group.Items.TryGetValue(pair.Key, out var value) && value == pair.Value);
        }

        /// <summary>
        /// Groups are equal when they hold the same formatting, whatever their ids.
        /// </summary>
        public override bool Equals(object obj) => obj is FormattingGroup group && IsEquivalentTo(group);

        /// <summary>
        /// XOR makes the hash independent of the order the pairs are listed in, matching Equals,
        /// which ignores order too; a null value adds 0 for its part.
        /// </summary>
        public override int GetHashCode() => Items.Aggregate(0, (hash, pair) => hash ^ (pair.Key.GetHashCode() * 31 + (pair.Value?.GetHashCode() ?? 0)));
    }
}
