/*
 * A stand-alone tag item holding tag properties, optional revision properties and a list of
 * sub-segment references. Cloning copies all three deeply. Equality and hashing look only at the
 * tag properties, so two tags that differ only in revisions or references still compare equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// A stand-alone tag; two are equal when their properties are. It reads as its tag content.
    /// </summary>
    public class PlaceholderTag : AbstractMarkupData, IPlaceholderTag
    {
        /// <summary>
        /// Not readonly, so that Clone can put a fresh list of cloned references into the new tag
        /// through its object initializer.
        /// </summary>
        private List<ISubSegmentReference> _subSegments = new List<ISubSegmentReference>();

        public PlaceholderTag()
        {
        }

        public PlaceholderTag(IPlaceholderTagProperties properties)
        {
            Properties = properties;
        }

        public IPlaceholderTagProperties Properties { get; set; }

        public IRevisionProperties RevisionProperties { get; set; }

        public IAbstractTagProperties TagProperties => Properties;

        public IEnumerable<ISubSegmentReference> SubSegments => _subSegments;

        public bool HasSubSegmentReferences => _subSegments.Count > 0;

        public void AddSubSegmentReference(ISubSegmentReference subSegmentReference)
        {
            // Null references are refused, so the list never holds null; duplicates are accepted.
            _subSegments.Add(subSegmentReference ?? throw new ArgumentNullException(nameof(subSegmentReference)));
        }

        public void AddSubSegmentReferences(IEnumerable<ISubSegmentReference> subSegmentReferences)
        {
            // References are added one at a time, so a null partway through throws after the
            // earlier references are already in the list.
            foreach (var reference in subSegmentReferences)
            {
                AddSubSegmentReference(reference);
            }
        }

        public void RemoveSubSegmentReference(ISubSegmentReference subSegmentReference) => _subSegments.Remove(subSegmentReference);

        public void ClearSubSegmentReferences() => _subSegments.Clear();

        public override void AcceptVisitor(IMarkupDataVisitor visitor) => visitor.VisitPlaceholderTag(this);

        public override object Clone()
        {
            return new PlaceholderTag((IPlaceholderTagProperties)Properties?.Clone())
            {
                RevisionProperties = (IRevisionProperties)RevisionProperties?.Clone(),
                _subSegments = _subSegments.Select(s => (ISubSegmentReference)s.Clone()).ToList()
            };
        }

        /// <summary>
        /// The runtime types must match exactly, so a subclass instance never equals a plain
        /// PlaceholderTag. The static Equals counts two null property sets as equal, and both of
        /// those hash to 0.
        /// </summary>
        public override bool Equals(object obj) => obj is PlaceholderTag other && other.GetType() == GetType() && Equals(other.Properties, Properties);

        public override int GetHashCode() => Properties?.GetHashCode() ?? 0;

        public override string ToString() => Properties?.TagContent ?? string.Empty;
    }
}
