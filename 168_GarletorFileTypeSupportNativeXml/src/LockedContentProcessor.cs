/*
 * Passes inline tag and locked-content events through to the base processor while tracking start
 * tags opened during locked content. At each lock start or end it first emits synthetic end tags
 * for every tracked tag, innermost first, then calls the base handler, then re-emits copies of
 * those start tags, outermost first. The stack is not popped here, so the reopened tags stay
 * tracked until their real end tags arrive.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Collections.Generic;
namespace Garletor.FileTypeSupport.Native.Xml {
    public class LockedContentProcessor : AbstractNativeExtractionContentProcessor { 
        /// <summary>
        /// True between LockedContentStart and LockedContentEnd.
        /// </summary>
        private bool _isLocked;
        private List<StackEntry> _Stack = new List<StackEntry>();
        public override void InlineStartTag(IStartTagProperties tagInfo)
        {
            base.InlineStartTag(tagInfo);
            // Tracking continues after a lock ends while any entry remains, so tags nested inside
            // a tracked tag keep their order.
            if (_isLocked || _Stack.Count > 0)
            {
                _Stack.Add(new StackEntry() { EntryType = EntryType.TagPair, StartTagProperties = tagInfo});
            }
        }
        public override void InlineEndTag(IEndTagProperties tagInfo)
        {
            base.InlineEndTag(tagInfo);
            if (_isLocked ||  _Stack.Count > 0)
            {
                // Assumes end tags arrive in matching order; an end tag with an empty stack is
                // skipped, as its start tag was not tracked.
                if (_Stack.Count > 0)
                    _Stack.RemoveAt(_Stack.Count - 1);
            }
        }
        public override void LockedContentStart(ILockedContentProperties lockedContentInfo)
        {
            CloseContent();
            _isLocked = true;
            base.LockedContentStart(lockedContentInfo);
            OpenContent();
        }
        public override void LockedContentEnd()
        {
            CloseContent();
            _isLocked = false;
            base.LockedContentEnd();
            OpenContent();
        }
        protected void CloseContent()
        {
            // Walks from the top of the stack so end tags close innermost first; an empty stack
            // emits nothing.
            for(int t = _Stack.Count - 1; t >= 0; t--)
            {            
                IStartTagProperties sTag = _Stack[t].StartTagProperties;
                // The end tag is rebuilt from the start tag's element name, for example "<b
                // class='x'>" gives "</b>".
                IEndTagProperties eTag = this.PropertiesFactory.CreateEndTagProperties("</" + GetElementName(sTag.TagContent) + ">");
                eTag.CanHide = sTag.CanHide;
                eTag.DisplayText = GetElementName(sTag.TagContent);
                eTag.IsSoftBreak = sTag.IsSoftBreak;
                eTag.IsWordStop = sTag.IsWordStop;
                Output.InlineEndTag(eTag);
            }
        }
        protected void OpenContent()
        {
            for (int t = 0; t < _Stack.Count; t++)
            {
                IStartTagProperties sTag = (IStartTagProperties)_Stack[t].StartTagProperties.Clone();
                // Marks the re-emitted start tag so it can be told apart from one read from the
                // source.
                sTag.SetMetaData("GARLETOR:AutoCloned", true.ToString());
                Output.InlineStartTag(sTag);
            }
        }
        protected string GetElementName(string tagContent)
        {
            // For an end tag, the name lies between the first "/" and the first ">".
            if (tagContent.StartsWith("</"))
            {
                int n0 = StringHelper.IndexOf(tagContent, @"/")+1;
                int n1 = StringHelper.IndexOf(tagContent, @">") - n0;
                return tagContent.Substring(n0, n1);
            }
            else if (tagContent.EndsWith("/>"))
            {
                // For a self-closing tag, the name ends at the first space or, failing that, at
                // the "/".
                int n = StringHelper.IndexOf(tagContent, @" ");
                if (n > -1) {
                    return tagContent.Substring(1, n-1);
                }
                int n2 = StringHelper.IndexOf(tagContent, "/");
                return tagContent.Substring(1, n2-1);
            }
            else
            {
                // In "<b class='x'>" the space is at index 2, so Substring(1, 1) gives "b".
                int n = tagContent.IndexOfAny(new char[] { ' ', '\t', '\r', '\n' });
                if (n > -1)
                {
                    return tagContent.Substring(1, n - 1);
                }
                int n2 = StringHelper.IndexOf(tagContent, ">");
                if (n2 > -1)
                {
                    return tagContent.Substring(1, n2 - 1);
                }
                // A tag with neither whitespace nor a ">" yields an empty name.
                return "";
            }
        }
        /// <summary>
        /// Only TagPair is used in the code shown.
        /// </summary>
        public enum EntryType { Structure, TagPair, Lock}
        internal struct StackEntry
        {
            public EntryType EntryType { get; set; }
            public IStartTagProperties StartTagProperties { get; set; }
        }
    }
}
