/*
 * Base of the comment kinds: it keeps the nodes a comment spans and reads the comment's versions
 * from Properties, which the subclasses take from their first node. The current version is the
 * last item, so severity, author, version and text follow it, while the creation date comes from
 * the first item. The per-index getters read any single version. Document, RowIndex and Editor are
 * set by callers after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Comments
{
    /// <summary>
    /// A comment of a document as the comment properties of its node hold it: each comment of the properties is a
    /// version, the first the one it was created with and the last the current one.
    /// </summary>
    internal abstract class DocumentComment : IDocumentComment
    {
        /// <summary>
        /// Never empty: the constructor adds the first node and AddNode only appends, so Node is
        /// always the node the comment was built with.
        /// </summary>
        private readonly List<IAbstractContainerNode> _nodes = new List<IAbstractContainerNode>();

        protected DocumentComment(IAbstractContainerNode node, int id, SegmentId segmentId, bool isSource)
        {
            _nodes.Add(node);
            Id = id;
            SegmentId = segmentId;
            IsSource = isSource;
        }

        /// <summary>
        /// The comment properties of the comment's first node.
        /// </summary>
        protected abstract ICommentProperties Properties { get; }

        public bool IsSource { get; }

        public abstract CommentScope Scope { get; }

        public int Id { get; }

        /// <summary>
        /// With no versions Current is null, so severity becomes Undefined and author, version and
        /// text become null.
        /// </summary>
        public Severity Severity => Current?.Severity ?? Severity.Undefined;

        public string Author => Current?.Author;

        /// <summary>
        /// The first version's date is the creation date; it is MinValue when there are no versions
        /// or the first one has no date set.
        /// </summary>
        public DateTime CreationDate => VersionCount == 0 ? DateTime.MinValue : GetVersionCreationDate(0);

        public string Version => Current?.Version;

        public string Text => Current?.Text;

        public string DocumentName => Document == null ? string.Empty : Document.GetTranslatableFilename(Node);

        public ITranslatableDocument Document { get; set; }

        public IAbstractContainerNode Node => _nodes[0];

        public int VersionCount => Properties?.Count ?? 0;

        public SegmentId SegmentId { get; }

        public int RowIndex { get; set; }

        public IFrameworkEditControl Editor { get; set; }

        /// <summary>
        /// The last item is the current version; for example, with 3 items this reads item 2.
        /// </summary>
        private IComment Current => VersionCount == 0 ? null : Properties.GetItem(VersionCount - 1);

        public bool HasSeverity(Severity level)
        {
            // Checks every version, not only the current one: with versions Info then Error,
            // HasSeverity for Info is true although Severity is Error.
            return Enumerable.Range(0, VersionCount).Any(index => GetVersionSeverity(index) == level);
        }

        /// <summary>
        /// Index runs from 0, the first version, to VersionCount - 1, the current one.
        /// </summary>
        public Severity GetVersionSeverity(int index) => Properties.GetItem(index).Severity;

        public string GetVersionVersion(int index) => Properties.GetItem(index).Version;

        public string GetVersionAuthor(int index) => Properties.GetItem(index).Author;

        public string GetVersionText(int index) => Properties.GetItem(index).Text;

        public DateTime GetVersionCreationDate(int index)
        {
            var version = Properties.GetItem(index);
            return version.DateSpecified ? version.Date : DateTime.MinValue;
        }

        public void AddNode(IAbstractContainerNode node)
        {
            _nodes.Add(node);
        }

        /// <summary>
        /// Returns a copy, so changing the returned list leaves the comment's nodes as they are.
        /// </summary>
        public List<IAbstractContainerNode> GetNodes() => new List<IAbstractContainerNode>(_nodes);

        public virtual bool IsLocked() => false;

        public virtual string GetSegmentDisplayString() => string.Empty;
    }
}
