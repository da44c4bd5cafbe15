/*
 * Wraps a string id in a value type whose equality, hashing and text form are those of the string.
 */
using System;

namespace Garletor.FileTypeSupport.Framework
{
    /// <summary>
    /// The id of a file type definition (e.g. "Word 2007 v 2.0.0.0").
    /// </summary>
    [Serializable]
    public struct FileTypeDefinitionId : IEquatable<FileTypeDefinitionId>
    {
        public FileTypeDefinitionId(string id)
        {
            Id = id;
        }

        public string Id { get; set; }

        /// <summary>
        /// Ordinal and case-sensitive; a default instance has a null Id and equals only another
        /// instance whose Id is null.
        /// </summary>
        public bool Equals(FileTypeDefinitionId other) => string.Equals(Id, other.Id, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is FileTypeDefinitionId other && Equals(other);

        /// <summary>
        /// string.GetHashCode is ordinal as well, so equal ids hash alike; a null id maps to 0.
        /// </summary>
        public override int GetHashCode() => Id == null ? 0 : Id.GetHashCode();

        public static bool operator ==(FileTypeDefinitionId left, FileTypeDefinitionId right) => left.Equals(right);

        public static bool operator !=(FileTypeDefinitionId left, FileTypeDefinitionId right) => !left.Equals(right);

        public override string ToString() => Id;
    }
}
