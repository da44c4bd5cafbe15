/*
 * Holds the mutable state of paragraph processing: a list of context information used as a stack,
 * a stack of structure information, a base container with formatting containers opened inside it,
 * and a stack of message lists whose top collects postponed work. CurrentMarkupContainer returns
 * the innermost open formatting container, or BaseContainer when none is open, so new content
 * lands at the deepest open level.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing
{
    /// <summary>
    /// Simple implementation of a context object.
    /// </summary>
    internal class FilterProcessingContext
    {
        /// <summary>
        /// Read only through CurrentStructureInfo, which returns null when the stack is empty.
        /// </summary>
        private readonly Stack<IStructureInfo> _structureInfos;

        /// <summary>
        /// Used as a stack: a push appends to the end, and a pop removes the last entry.
        /// </summary>
        public List<IContextInfo> ContextInformations { get; set; }
        public IStructureInfo CurrentStructureInfo
        {
            get
            {
                if (_structureInfos.Count > 0) return _structureInfos.Peek();
                return null;
            }
        }
        public IAbstractMarkupDataContainer BaseContainer { get; set; }

        public List<ContainerWithFormatting> OpenFormattingContainers { get; }

        public Stack<List<IMessage>> PostParagraphProcessing { get; }

        public IAbstractMarkupDataContainer CurrentMarkupContainer
        {
            get
            {
                if (OpenFormattingContainers.Count <= 0)
                {
                    return BaseContainer;
                }
                // The last list entry is the most recently opened, and therefore innermost,
                // container.
                return OpenFormattingContainers[OpenFormattingContainers.Count - 1];
            }
        }

        public FilterProcessingContext()
        {
            OpenFormattingContainers = new List<ContainerWithFormatting>();
            PostParagraphProcessing = new Stack<List<IMessage>>();
            ContextInformations = new List<IContextInfo>();
            _structureInfos = new Stack<IStructureInfo>();
        }

        internal void AddPostponedProcessing(IEnumerable<IMessage> messages)
        {
            // A list must already have been pushed onto PostParagraphProcessing; Peek on an empty
            // stack throws InvalidOperationException.
            PostParagraphProcessing.Peek().AddRange(messages);
        }

        public void AddPostponedProcessing(IMessage message)
        {
            // Same precondition as the overload above: an empty stack throws.
            PostParagraphProcessing.Peek().Add(message);
        }

        public void ResetContainers()
        {
            BaseContainer = null;
            // With both cleared, CurrentMarkupContainer returns null until BaseContainer is set
            // again.
            OpenFormattingContainers.Clear();
        }

        public void PushContextInfo(IContextInfo contextInfo)
        {
            ContextInformations.Add(contextInfo);
        }

        public void PopContextInfo()
        {
            var count = ContextInformations.Count;
            // On an empty list, count - 1 is -1 and RemoveAt throws ArgumentOutOfRangeException.
            ContextInformations.RemoveAt(count - 1);
        }

        public virtual void PushStructureInfo(IStructureInfo structureInfo)
        {
            _structureInfos.Push(structureInfo);
        }

        public virtual void PopStructureInfo()
        {
            // Pop on an empty stack throws InvalidOperationException.
            _structureInfos.Pop();
        }

        /// <summary>
        /// Scans only the direct items of the current container, from last to first, and returns
        /// the index of the nearest placeholder whose tag content starts with the prefix (ordinal
        /// comparison), or -1 if there is none. For example, items [text, placeholder "Ax", text]
        /// with prefix "A" return 1.
        /// </summary>
        public int GetLastMarkupStartPlaceholderPosition(string startsWith)
        {
            IAbstractMarkupDataContainer markupContainer = CurrentMarkupContainer;

            int count = markupContainer.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                IAbstractMarkupData item = markupContainer[i];
                if (item is IPlaceholderTag placeHolderTag)
                {
                    var content = placeHolderTag.Properties.TagContent;
                    if (content.StartsWith(startsWith, System.StringComparison.Ordinal))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
    }
}
