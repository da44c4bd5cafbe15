/*
 * An id for location markers that is compared by its string, ordinally, so ids that differ only in
 * case are different.
 */
using System;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// The id of a location marker.
    /// </summary>
    [Serializable]
    public class LocationMarkerId : ICloneable, IEquatable<LocationMarkerId>
    {
        public LocationMarkerId()
        {
        }

        public LocationMarkerId(string id)
        {
            Id = id;
        }

        public string Id { get; set; }

        public object Clone() => new LocationMarkerId(Id);

        /// <summary>
        /// Two ids whose strings are both null are equal. GetHashCode gives 0 for null, which
        /// matches this.
        /// </summary>
        public bool Equals(LocationMarkerId other) => other != null && string.Equals(Id, other.Id, StringComparison.Ordinal);

        public override bool Equals(object obj) => Equals(obj as LocationMarkerId);

        public override int GetHashCode() => Id == null ? 0 : Id.GetHashCode();

        public override string ToString() => Id;
    }
}
