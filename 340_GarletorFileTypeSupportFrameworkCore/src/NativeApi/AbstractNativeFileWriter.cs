/*
 * Gives native writers a base where every content and structure event is a no-op, so a derived
 * writer overrides only the events it writes out. The output location and settings come in through
 * SetOutputProperties, which stores them in OutputProperties for later events. Dispose follows the
 * standard pattern, and the overridable Dispose(bool) does nothing here.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Base for native writers: keeps the output properties; the content events do nothing until a derived writer overrides them.
    /// </summary>
    public abstract class AbstractNativeFileWriter : AbstractNativeFileTypeComponent, INativeFileWriter
    {
        /// <summary>
        /// Where and how the file is to be written, as the framework set it.
        /// </summary>
        public virtual INativeOutputFileProperties OutputProperties { get; set; }

        /// <summary>
        /// Does nothing by default, which leaves the proposed output file info as the caller built
        /// it. A writer overrides this to change the proposal.
        /// </summary>
        public virtual void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
        }

        /// <summary>
        /// An override that skips base leaves OutputProperties unset by this call.
        /// </summary>
        public virtual void SetOutputProperties(INativeOutputFileProperties properties)
        {
            OutputProperties = properties;
        }

        public virtual void StructureTag(IStructureTagProperties tagInfo)
        {
        }

        public virtual void InlineStartTag(IStartTagProperties tagInfo)
        {
        }

        public virtual void InlineEndTag(IEndTagProperties tagInfo)
        {
        }

        public virtual void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo)
        {
        }

        public virtual void Text(ITextProperties textInfo)
        {
        }

        public virtual void ChangeContext(IContextProperties contexts)
        {
        }

        public virtual void CustomInfo(ICustomInfoProperties info)
        {
        }

        public virtual void LocationMark(LocationMarkerId markerId)
        {
        }

        public virtual void LockedContentStart(ILockedContentProperties lockedContentInfo)
        {
        }

        public virtual void LockedContentEnd()
        {
        }

        public virtual void RevisionStart(IRevisionProperties revisionInfo)
        {
        }

        public virtual void RevisionEnd()
        {
        }

        public virtual void CommentStart(ICommentProperties commentInfo)
        {
        }

        public virtual void CommentEnd()
        {
        }

        public virtual void ParagraphComments(ICommentProperties commentInfo)
        {
        }

        /// <summary>
        /// The writer also receives paragraph-unit and segment start and end events, which the
        /// extraction-side content handler interface does not declare.
        /// </summary>
        public virtual void ParagraphUnitStart(IParagraphUnitProperties properties)
        {
        }

        public virtual void ParagraphUnitEnd()
        {
        }

        public virtual void SegmentStart(ISegmentPairProperties properties)
        {
        }

        public virtual void SegmentEnd()
        {
        }

        public void Dispose()
        {
            // SuppressFinalize after Dispose(true) keeps a finalizer in a derived class from
            // running the cleanup a second time.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
