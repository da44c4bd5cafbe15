/*
 * Keeps inline tag pairs from straddling locked-content boundaries. It records each inline start
 * tag passed through and drops the newest record on each end tag. At every lock start or end, it
 * closes all open inline tags innermost first, passes the boundary on, then reopens clones of them
 * outermost first. Example: with b then i open, a lock start produces the end tags for i and b,
 * the lock start, then start tags for b and i. Structure tags pass through unchanged.
 */
using System.Collections.Generic;

using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// The locked content processor that ensure that the locked content and the structure are merged correctly
    /// </summary>
    public class LockedContentProcessor : AbstractNativeExtractionContentProcessor
    {
        /// <summary>
        /// One entry per inline start tag still open, innermost last.
        /// </summary>
        private List<StackEntry> _Stack = new List<StackEntry>();
        
        public LockedContentProcessor() { }

        public override void StructureTag(Garletor.FileTypeSupport.Framework.NativeApi.IStructureTagProperties tagInfo)
        {
            base.StructureTag(tagInfo);
        }

        public override void InlineStartTag(Garletor.FileTypeSupport.Framework.NativeApi.IStartTagProperties tagInfo)
        {
            base.InlineStartTag(tagInfo);
            List<StackEntry> stack = _Stack;

            StackEntry entry = new StackEntry();
            entry.EntryType = EntryType.TagPair;
            entry.StartTagProperties = tagInfo;
            stack.Add(entry);
        }

        public override void InlineEndTag(Garletor.FileTypeSupport.Framework.NativeApi.IEndTagProperties tagInfo)
        {
            base.InlineEndTag(tagInfo);
            // End tags are not matched by name; each one removes the newest entry. An end tag
            // arriving with nothing recorded is passed on and leaves the list as it is.
            if (_Stack.Count > 0)
                _Stack.RemoveAt(_Stack.Count - 1);
        }
        
        public override void LockedContentStart(Garletor.FileTypeSupport.Framework.NativeApi.ILockedContentProperties lockedContentInfo)
        {
            CloseContent();
            base.LockedContentStart(lockedContentInfo);
            OpenContent();
        }

        public override void LockedContentEnd()
        {
            CloseContent();
            base.LockedContentEnd();
            OpenContent();
        }

        protected void CloseContent()
        {
            // Each end tag takes its name, display text and break and hide flags from the recorded
            // start tag. It is sent straight to Output, so _Stack keeps its entries for reopening.
            for (int i = _Stack.Count -1; i >=0; i--)
            {
                IStartTagProperties startTagProperties = _Stack[i].StartTagProperties;
                IEndTagProperties endTagProperties = PropertiesFactory.CreateEndTagProperties("</" + GetElementName(startTagProperties.TagContent) + ">");
                endTagProperties.CanHide = startTagProperties.CanHide;
                endTagProperties.DisplayText = GetElementName(startTagProperties.TagContent);
                endTagProperties.IsSoftBreak = startTagProperties.IsSoftBreak;
                endTagProperties.IsWordStop = startTagProperties.IsWordStop;

                Output.InlineEndTag(endTagProperties);
            }
        }

        protected void OpenContent()
        {
            for (int i = 0; i < _Stack.Count; i++)
            {
                // Reopens from outermost to innermost, so the nesting matches what CloseContent
                // closed; the entries stay recorded for later boundaries.
                Output.InlineStartTag((IStartTagProperties)_Stack[i].StartTagProperties.Clone());
            }
        }

        /// <summary>
        /// Takes the name from raw tag text: "&lt;/b&gt;" gives "b", "&lt;b x='1'&gt;" gives "b",
        /// "&lt;br/&gt;" gives "br". In a self-closing tag, a name followed by a tab or newline
        /// instead of a space may include more text.
        /// </summary>
        protected string GetElementName(string tagContent)
        {
            if (tagContent.StartsWith("</"))
            {
                // For "</b>", "/" is at index 1, so the name starts at 2 and runs up to ">".
                int startIndex = tagContent.IndexOf("/") + 1;
                int length = tagContent.IndexOf(">") - startIndex;
                return tagContent.Substring(startIndex, length);
            }

            if (tagContent.EndsWith("/>"))
            {
                // A self-closing tag with attributes is cut at its first space; without a space,
                // it is cut at the "/" of "/>".
                int closeTagIndex = tagContent.IndexOf(" ");
                if (closeTagIndex > -1)
                    return tagContent.Substring(1, closeTagIndex - 1);
                else
                {
                    int startIndex = tagContent.IndexOf("/");
                    return tagContent.Substring(1, startIndex - 1);
                }
            }
            else
            {
                // A start tag ends its name at the first whitespace character, or otherwise at
                // ">".
                int closeTagIndex = tagContent.IndexOfAny(new char[] { ' ', '\t', '\r', '\n' });
                if (closeTagIndex > -1)
                    return tagContent.Substring(1, closeTagIndex - 1);
                closeTagIndex = tagContent.IndexOf(">");
                if (closeTagIndex > -1)
                    return tagContent.Substring(1, closeTagIndex - 1);

                // Text that is neither an end tag nor contains whitespace or ">" gives an empty name.
                return "";
            }

        }
        
        //Internal classes, structs and enums
        public enum EntryType { Structure, TagPair, Lock };

        /// <summary>
        /// An entry holds an EntryType and start or structure tag properties; the shown code
        /// creates only TagPair entries with StartTagProperties set.
        /// </summary>
        internal struct StackEntry
        {
            public EntryType EntryType { get; set; }
            public IStartTagProperties StartTagProperties { get; set; }
            public IStructureTagProperties StructureTagProperties { get; set; }
        }
    }
}
