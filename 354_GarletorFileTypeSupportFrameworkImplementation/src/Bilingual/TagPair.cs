/*
 * A content container bounded by start and end tag properties, each with optional revision
 * properties and a ghost flag, plus a list of sub-segment references. Copying clones all of these,
 * while equality adds only a check of the two tag property sets. Its text is the start tag
 * content, then the base text, then the end tag content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// A start and end tag with the content between them. It reads as the start tag content, the content and the end tag
    /// content.
    /// </summary>
    public class TagPair : AbstractMarkupDataContainer, ITagPair
    {
        /// <summary>
        /// Not readonly, so that CreateEmptyCopy can assign a list of cloned references in its
        /// object initializer.
        /// </summary>
        private List<ISubSegmentReference> _subSegments = new List<ISubSegmentReference>();

        public TagPair()
        {
        }

        public TagPair(IStartTagProperties startTagProperties, IEndTagProperties endTagProperties)
        {
            StartTagProperties = startTagProperties;
            EndTagProperties = endTagProperties;
        }

        public IStartTagProperties StartTagProperties { get; set; }

        public IEndTagProperties EndTagProperties { get; set; }

        public IRevisionProperties StartTagRevisionProperties { get; set; }

        public IRevisionProperties EndTagRevisionProperties { get; set; }

        public bool IsStartTagGhost { get; set; }

        public bool IsEndTagGhost { get; set; }

        /// <summary>
        /// The shared tag view exposes only the start tag's properties; the end tag's are reached
        /// through EndTagProperties.
        /// </summary>
        public IAbstractTagProperties TagProperties => StartTagProperties;

        public IEnumerable<ISubSegmentReference> SubSegments => _subSegments;

        public bool HasSubSegmentReferences => _subSegments.Count > 0;

        public void AddSubSegmentReference(ISubSegmentReference subSegmentReference)
        {
            // Null is rejected; duplicates are not.
            _subSegments.Add(subSegmentReference ?? throw new ArgumentNullException(nameof(subSegmentReference)));
        }

        public void AddSubSegmentReferences(IEnumerable<ISubSegmentReference> subSegmentReferences)
        {
            foreach (var reference in subSegmentReferences)
            {
                AddSubSegmentReference(reference);
            }
        }

        public void RemoveSubSegmentReference(ISubSegmentReference subSegmentReference) => _subSegments.Remove(subSegmentReference);

        public void ClearSubSegmentReferences() => _subSegments.Clear();

        public override void AcceptVisitor(IMarkupDataVisitor visitor) => visitor.VisitTagPair(this);

        protected override MarkupDataContainer CreateEmptyCopy()
        {
            // Every property set is cloned rather than shared, so editing the copy's tags or
            // revisions leaves this pair untouched. Null properties stay null.
            return new TagPair((IStartTagProperties)StartTagProperties?.Clone(), (IEndTagProperties)EndTagProperties?.Clone())
            {
                StartTagRevisionProperties = (IRevisionProperties)StartTagRevisionProperties?.Clone(),
                EndTagRevisionProperties = (IRevisionProperties)EndTagRevisionProperties?.Clone(),
                IsStartTagGhost = IsStartTagGhost,
                IsEndTagGhost = IsEndTagGhost,
                _subSegments = _subSegments.Select(s => (ISubSegmentReference)s.Clone()).ToList()
            };
        }

        protected override bool PropertiesEqual(MarkupDataContainer other)
        {
            var pair = (TagPair)other;
            // Revision properties, ghost flags and sub-segment references play no part here, so
            // pairs that differ only in those match.
            return Equals(pair.StartTagProperties, StartTagProperties) && Equals(pair.EndTagProperties, EndTagProperties);
        }

        public override int GetHashCode() => base.GetHashCode() ^ (StartTagProperties?.GetHashCode() ?? 0);

        /// <summary>
        /// A null TagContent adds nothing to the string. For example, start content "&lt;b&gt;",
        /// base text "x" and no end properties give "&lt;b&gt;x".
        /// </summary>
        public override string ToString() => StartTagProperties?.TagContent + base.ToString() + EndTagProperties?.TagContent;
    }
}
