/*
 * Describes an app store repository whose identity is a GUID assigned once by Configure; equality
 * and hashing use only Id and Url, so Clone yields an equal copy.
 */
using System;

namespace Garletor.AppStoreIntegration.Model
{
    public class Repository
    {
        /// <summary>
        /// Lets Json.NET restore the Id despite the private setter.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string Id { get; private set; }
        public RepositoryStatus Status { get; set; }

        public bool RequiresLoad { get; set; }

        public bool IsConfigured => !string.IsNullOrEmpty(Id);

        /// <summary>
        /// Assigns a new GUID only when Id is null or empty, so repeated calls keep the first Id.
        /// </summary>
        public void Configure()
        {
            // dont configure more than once
            if (IsConfigured)
                return;

            Id = Guid.NewGuid().ToString();
        }

        public Repository Clone()
        {
            var clone = new Repository
            {
                Id = Id,
                Name = Name,
                Url = Url,
                Status = Status,
                RequiresLoad = RequiresLoad
            };

            return clone;
        }

        public override bool Equals(object obj)
        {
            var repository = obj as Repository;

            if (repository is null)
                return false;

            // Name, Status and RequiresLoad are ignored; two unconfigured repositories with the
            // same Url compare equal because both Ids are still null.
            var equal = Id == repository.Id && Url == repository.Url;

            return equal;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = 17;
                hashCode = hashCode * 23 + (Id?.GetHashCode() ?? 0);
                hashCode = hashCode * 23 + (Url?.GetHashCode() ?? 0);
                return hashCode;
            }
        }

        public static bool operator ==(Repository left, Repository right)
        {
            // Static object.Equals handles null operands before calling the override, so this
            // operator never recurses into itself.
            return Equals(left, right);
        }

        public static bool operator !=(Repository left, Repository right)
        {
            return !Equals(left, right);
        }

        public string Name { get; set; } = string.Empty;
        public string Url { get; set; } = string.Empty;
    }
}
