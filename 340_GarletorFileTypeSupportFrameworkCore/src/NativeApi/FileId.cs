/*
 * Holds a file id string as a value type. Equality is an ordinal, case-sensitive string
 * comparison.
 */
using System;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// The id of a file in a bilingual document.
    /// </summary>
    [Serializable]
    public struct FileId : IEquatable<FileId>
    {
        public FileId(string id)
        {
            Id = id;
        }

        public string Id { get; set; }

        public bool Equals(FileId other) => string.Equals(Id, other.Id, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is FileId other && Equals(other);

        /// <summary>
        /// A default FileId has a null Id and hashes to 0. It equals only other FileIds whose Id is
        /// null, not one with an empty string.
        /// </summary>
        public override int GetHashCode() => Id == null ? 0 : Id.GetHashCode();

        public static bool operator ==(FileId left, FileId right) => left.Equals(right);

        public static bool operator !=(FileId left, FileId right) => !left.Equals(right);

        public override string ToString() => Id;
    }
}
