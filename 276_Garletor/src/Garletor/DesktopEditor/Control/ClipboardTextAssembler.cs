/*
 * Collects the plain text of a node tree for the clipboard by visiting it as an INodeVisitor and
 * appending to one StringBuilder. Container visits recurse through VisitChildren, text nodes add
 * their text and placeholder tags add their text equivalent when they have one. Markers, bookmarks
 * and start/end nodes add nothing. When built with the whitespace flag, each paragraph unit and
 * segment is preceded by a line break. GetText reads the accumulated result, which is never
 * cleared, so one instance gathers everything visited since construction.
 */
using System;
using System.Text;

using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.DesktopEditor.Control
{
    internal class ClipboardTextAssembler : INodeVisitor, IDisposable
    {
        private readonly StringBuilder _TextBuilder;
        private bool b_InsertWhitespace;

        public ClipboardTextAssembler(bool b_insertWhitespace)
        {
            this._TextBuilder = new StringBuilder();
            this.b_InsertWhitespace = b_insertWhitespace;
        }

        private void ReleaseManagedResources()
        {
        }

        #region INodeVisitor Members

        public virtual void VisitStartEndNode(IStartEndNode node)
        {
        }

        public virtual void VisitBookmarkNode(IBookmarkNode node)
        {
        }

        public virtual void VisitTextNode(ITextNode node)
        {
            this._TextBuilder.Append(node.Text);
            GC.KeepAlive(this);
        }

        public virtual void VisitPlaceholderTagNode(IPlaceholderTagNode node)
        {
            // A placeholder without a text equivalent contributes nothing to the text.
            if (node.PlaceholderTag.Properties.HasTextEquivalent)
            {
                this._TextBuilder.Append(node.PlaceholderTag.Properties.TextEquivalent);
            }

            GC.KeepAlive(this);
        }

        public virtual void VisitLocationMarkerNode(ILocationMarkerNode node)
        {
        }

        public virtual void VisitLockedContentContainerNode(ILockedContentContainerNode node)
        {
            this.VisitChildren(node);
        }

        public virtual void VisitDocumentContainerNode(IDocumentContainerNode node)
        {
            this.VisitChildren(node);
        }

        public virtual void VisitFileContainerNode(IFileContainerNode node)
        {
            this.VisitChildren(node);
        }

        public virtual void VisitParagraphUnitContainerNode(IParagraphUnitContainerNode node)
        {
            // The break comes before the children, so with whitespace on, a paragraph unit holding
            // two segments with texts A and B yields CRLF CRLF A CRLF B: one break for the
            // paragraph unit, then one for each segment.
            if (this.b_InsertWhitespace)
            {
                this._TextBuilder.Append("\r\n");
            }

            this.VisitChildren(node);
        }

        public virtual void VisitSegmentContainerNode(ISegmentContainerNode node)
        {
            if (this.b_InsertWhitespace)
            {
                this._TextBuilder.Append("\r\n");
            }

            this.VisitChildren(node);
        }

        public virtual void VisitTagPairContainerNode(ITagPairContainerNode node)
        {
            this.VisitChildren(node);
        }

        public virtual void VisitMarkerContainerNode(IOtherMarkerContainerNode node)
        {
            this.VisitChildren(node);
        }

        public virtual void VisitCommentContainerNode(ICommentContainerNode node)
        {
            this.VisitChildren(node);
        }

        /// <summary>
        /// Skips the content of deleted revision markers, so that deleted
        /// text is not returned.
        /// </summary>
        /// <param name="node"></param>
        public virtual void VisitRevisionMarkerContainerNode(IRevisionMarkerContainerNode node)
        {
            // Insertions and other revision types fall through to the normal recursion.
            if (node.RevisionMarker.Properties.RevisionType != RevisionType.Delete)
            {
                this.VisitChildren(node);
            }
        }
        #endregion

        /// <summary>
        /// Can be called at any point; it returns what has been appended so far without resetting
        /// it.
        /// </summary>
        public string GetText()
        {
            string r_text = this._TextBuilder.ToString();
            GC.KeepAlive(this);
            return r_text;
        }

        private void VisitChildren(IAbstractContainerNode node)
        {
            foreach (IAbstractNode child in node)
            {
                // Children that are not INode cannot accept the visitor and are passed over.
                INode deeper = child as INode;

                if (deeper != null)
                {
                    deeper.AcceptNodeVisitor(this);
                }
            }
            GC.KeepAlive(this);
        }

        #region Destructor

        /// <summary>
        /// Nothing is held beyond the builder, so disposing only runs the empty release hook.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ReleaseManagedResources();
            }
        }


        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        #endregion
    }
}
