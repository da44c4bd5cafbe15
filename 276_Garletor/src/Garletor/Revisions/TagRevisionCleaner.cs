/*
 * Strips revision properties from tags throughout a bilingual node tree by walking it as a
 * visitor. Every container handler recurses through VisitChildren, tag pairs have their start and
 * end tag revision data cleared, placeholder tags have their tag revision data cleared, and leaf
 * nodes are left alone. MemoryInfo, a separate class in the same file, asks Windows to trim the
 * current process's working set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.Revisions
{
    internal class TagRevisionCleaner : INodeVisitor
    {
        /// <summary>
        /// Dispatches each child back through AcceptNodeVisitor so the matching Visit method
        /// handles it; the direct cast throws for a child that is not an INode, and only null
        /// children are skipped.
        /// </summary>
        public void VisitChildren(IAbstractContainerNode container)
        {
            foreach (IAbstractNode child in (IEnumerable<IAbstractNode>)container)
            {
                INode node = (INode)child;
                if (node != null)
                {
                    node.AcceptNodeVisitor(this);
                }
            }
        }

        public virtual void VisitStartEndNode(IStartEndNode node)
        {
        }

        public virtual void VisitBookmarkNode(IBookmarkNode node)
        {
        }

        public virtual void VisitTextNode(ITextNode node)
        {
        }

        public virtual void VisitPlaceholderTagNode(IPlaceholderTagNode node)
        {
            node.PlaceholderTag.RevisionProperties = null;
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
            this.VisitChildren(node);
        }

        public virtual void VisitSegmentContainerNode(ISegmentContainerNode node)
        {
            this.VisitChildren(node);
        }

        public virtual void VisitTagPairContainerNode(ITagPairContainerNode node)
        {
            // Clears both ends of this pair, then recurses so that nested pairs and placeholders
            // are cleaned too.
            node.TagPair.StartTagRevisionProperties = null;
            node.TagPair.EndTagRevisionProperties = null;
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

        public virtual void VisitRevisionMarkerContainerNode(IRevisionMarkerContainerNode node)
        {
            this.VisitChildren(node);
        }
    }
}

public class MemoryInfo
{
    [DllImport("kernel32.dll")]
    private static extern uint GetCurrentProcessId();

    [DllImport("kernel32.dll")]
    private static extern IntPtr OpenProcess(uint desiredAccess, int inheritHandle, uint processId);

    [DllImport("kernel32.dll")]
    private static extern int SetProcessWorkingSetSize(IntPtr process, UIntPtr minimumWorkingSetSize, UIntPtr maximumWorkingSetSize);

    [DllImport("kernel32.dll")]
    private static extern int CloseHandle(IntPtr handle);

    /// <summary>
    /// Passing the all-ones value as both the minimum and maximum working-set size asks Windows to
    /// remove as many pages as it can; the handle is closed only when OpenProcess returned one.
    /// </summary>
    public static void TrimProcessWorkingSet()
    {
        uint processId = GetCurrentProcessId();
        // 0x510 combines PROCESS_QUERY_INFORMATION (0x400), PROCESS_SET_QUOTA (0x100) and PROCESS_VM_READ (0x10).
        IntPtr process = OpenProcess(0x510, 0, processId);
        if (process != IntPtr.Zero)
        {
            // All ones at the native pointer width: 64 bits in a 64-bit process, 32 bits
            // otherwise.
            UIntPtr trimValue = UIntPtr.Size == 8 ? new UIntPtr(ulong.MaxValue) : new UIntPtr(uint.MaxValue);
            SetProcessWorkingSetSize(process, trimValue, trimValue);
            CloseHandle(process);
        }
    }
}
