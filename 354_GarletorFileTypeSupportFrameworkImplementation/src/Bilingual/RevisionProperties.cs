/*
 * Serializable revision data (type, author and an optional date) built on a metadata container.
 * Two values are equal when the metadata check passes and all three of these fields match.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Native;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// Who made a revision, and when.
    /// </summary>
    [Serializable]
    public class RevisionProperties : MetaDataContainer, IRevisionProperties
    {
        public RevisionProperties(RevisionType revisionType)
        {
            RevisionType = revisionType;
        }

        public RevisionType RevisionType { get; set; }

        public string Author { get; set; }

        public DateTime? Date { get; set; }

        public override bool Equals(object obj)
        {
            return MetaDataEquals(obj) && obj is RevisionProperties other && other.RevisionType == RevisionType
                && other.Author == Author && other.Date == Date;
        }

        /// <summary>
        /// Only the revision type is hashed, so values that differ only in author or date share a
        /// hash. Equal values still always hash alike.
        /// </summary>
        public override int GetHashCode() => (int)RevisionType;
    }
}
