/*
 * Tracks which document contexts are open while native content is extracted, and reports them to
 * the output only once translatable content follows. Each structure tag goes through
 * CheckAndApplyContext. That method matches the tag against the derived class's context table from
 * GetContextArray, pushes or pops the tag stack, the pushed-flag list and the context list, and
 * marks the contexts as changed. Text and inline tags then decide whether real content has been
 * found. If it has, OutputPendingContextChanges sorts the open contexts by priority into the
 * shared context properties and sends a clone to Output. Parent structure contexts are kept on a
 * separate stack ordered by level, so each new structure can be linked to its parent. StartOfInput
 * must run before any tag is processed, because it creates the context properties that every other
 * step writes to.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Adapter.TagProcessing
{
    public abstract class AbstractContextGenerator : AbstractNativeExtractionContentProcessor,
        INativeContentCycleAware
    {
        private IPersistentFileConversionProperties _FileConversionProperties = null;

        /// <summary>
        /// Created once in the constructor. It is used here only to turn a context tag's attributes
        /// into that context's default formatting.
        /// </summary>
        private AbstractFormattingProcessor _FormattingParser;
        /// <summary>
        /// Created by StartOfInput and reused for the whole input. Its Contexts list is rebuilt on
        /// each sort, and its StructureInfo persists until the next open tag with a context
        /// replaces it.
        /// </summary>
        private IContextProperties _ContextProps;
        /// <summary>
        /// Table entry for the current structure context, looked up by context type; it is null
        /// when no structure context was created.
        /// </summary>
        private AttribContext _LastAttribContext;
        /// <summary>
        /// Set when non-whitespace text or any inline tag arrives, and reset whenever the open
        /// contexts change, so a change is reported only once content follows it.
        /// </summary>
        private bool _FoundTranslatableContent;
        /// <summary>
        /// Set on every push or pop of a context, and cleared only after a pending change has been
        /// handled by OutputPendingContextChanges.
        /// </summary>
        private bool _ContextHasChanged;

        public AbstractContextGenerator() : base()
        {
            // The override runs while this base constructor executes, before the derived
            // constructor body, so it must not rely on state the derived constructor sets.
            _FormattingParser = GetFormattingProcessor();
        }

        public abstract AbstractFormattingProcessor GetFormattingProcessor();

        /// <summary>
        /// Context table that drives tag matching, structure creation and lookups; entries are
        /// scanned in order and the first match wins.
        /// </summary>
        public abstract AttribContext[] GetContextArray();

        /// <summary>
        /// Called for a matching table entry whose ContextType is empty. It receives the attribute
        /// value found in the tag (empty if the entry had no attribute), the full tag text and the
        /// lowercase tag name.
        /// </summary>
        public abstract IContextInfo InterpretTagContext(string strFieldCode, string strTag, string strTagName);

        // List of currently open contexts //
        private List<Pair<IContextInfo, AttribContext>> _Contexts = new List<Pair<IContextInfo, AttribContext>>();
        // This list indicates whether a context was pushed for the tag //
        // with a corresponding index in the list of tags. This is      //
        // needed so that we can be sure that the contexts and the      //
        // tags are correctly removed when a closing tag is encountered //
        private List<bool> _ContextPushedList = new List<bool>();
        /// <summary>
        /// Lowercase names of the open tags. Each entry has a flag at the same index in
        /// _ContextPushedList, so both lists must always be pushed and popped together.
        /// </summary>
        private List<string> _TagStack = new List<string>();
        protected List<string> TagStack
        {
            get { return _TagStack; }
            set { _TagStack = value; }
        }
        /// <summary>
        /// Clones of the open parent structure contexts, outermost first; the top entry is the
        /// parent for any new structure.
        /// </summary>
        private List<IStructureInfo> _ParentReferenceStack = new List<IStructureInfo>();
        protected List<IStructureInfo> ParentReferenceStack
        {
            get { return _ParentReferenceStack; }
            set { _ParentReferenceStack = value; }
        }
        protected AttribContext LastAttribContext
        {
            get { return _LastAttribContext; }
            set { _LastAttribContext = value; }
        }

        protected enum TagType
        {
            UnknownType,
            OpenTag,
            CloseTag,
            EmptyTag
        }

        /// <summary>
        /// Classifies by delimiters only. '&lt;p&gt;' is OpenTag, '&lt;/p&gt;' is CloseTag and
        /// '&lt;br/&gt;' is EmptyTag. Anything shorter than three characters or not wrapped in
        /// angle brackets is UnknownType, which CheckAndApplyContext ignores.
        /// </summary>
        private TagType GetTagType(string tag)
        {
            if (tag.Length < 3 || tag[0] != '<' || tag[tag.Length-1] != '>' )
            {
                return TagType.UnknownType;
            }

            if (tag[1] == '/')
            {
                return TagType.CloseTag;
            }
            else if (tag[tag.Length-2] == '/')
            {
                return TagType.EmptyTag;
            }
            else
            {
                return TagType.OpenTag;
            }
        }

        /// <summary>
        /// Strips the brackets, a trailing or leading slash and everything from the first space on,
        /// then lowercases the rest. '&lt;Para class="x"&gt;' and '&lt;/Para&gt;' both give 'para',
        /// and '&lt;br /&gt;' gives 'br'. Text that is not a bracketed tag gives an empty string.
        /// </summary>
        public static string GetTagName(string tagName)
        {
            if (tagName.Length < 3 || tagName[0] != '<' || tagName[tagName.Length - 1] != '>')
            {
                return "";
            }

            tagName = tagName.Substring(1, tagName.Length - 2);

            if (tagName[tagName.Length - 1] == '/')
            {
                tagName = tagName.Substring(0, tagName.Length - 1);
            }

            if (tagName[0] == '/')
            {
                tagName = tagName.Substring(1);
            }

            int nPos = tagName.IndexOf(' ');
            if (nPos != -1)
            {
                tagName = tagName.Substring(0, nPos);
            }

            //this is usefull to have in lower case
            //when gevving it to the structure elements list
            if (tagName != null)
                tagName = tagName.ToLowerInvariant();

            return tagName;
        }

        // The following class is used for sorting the list of //
        // contexts returned by Interpret Tag Context.          //
        public class AttribContext
        {
            /// <summary>
            /// Compared by exact equality with the lowercase name from GetTagName, so it must be
            /// lowercase to match.
            /// </summary>
            public string Element;
            /// <summary>
            /// Attribute whose quoted value supplies the context value, matched case-insensitively
            /// as name=" in the tag; empty means the element matches on its name alone.
            /// </summary>
            public string Attribute;
            public string ContextType;
            public ContextPurpose Purpose;
            /// <summary>
            /// Lower values sort first in ContextComparer.
            /// </summary>
            public int ContextPriority;
            /// <summary>
            /// Tie-breaker that SortContextList sets to the 1-based position before sorting.
            /// </summary>
            public int OriginalOrder = int.MaxValue;
            public StandardContextTypes.ContextData ContextData;

            /// <summary>
            /// Set only by the structure constructor. Parent entries go on the parent stack, and
            /// Level decides which open parents a new one closes.
            /// </summary>
            public bool IsParentContext;
            public bool MustUseDisplayName;
            public int Level;
            /// <summary>
            /// Only entries marked here can produce a structure in CreateStructureContext.
            /// </summary>
            internal bool IsStructureContext;

            /// <summary>
            /// Resolves ContextData from StandardContextData, with the contextType entry as the
            /// base. A known displayContextType overrides Name, Code and Description on a clone of
            /// that base, keeping its color; with no base, the display entry is used as is. If
            /// neither is known, an empty ContextData with Color.Empty is stored, so ContextData is
            /// never null after construction.
            /// </summary>
            public AttribContext(string element, string attribute,
                    string contextType, ContextPurpose purpose,
                    int contextPriority, string displayContextType)
            {
                Element = element;
                Attribute = attribute;
                ContextType = contextType;
                Purpose = purpose;
                ContextPriority = contextPriority;
                if (contextType != null &&
                    StandardContextTypes.StandardContextData.ContainsKey(contextType))
                {
                    ContextData = StandardContextTypes.StandardContextData[contextType];
                }
                if (displayContextType != null &&
                    StandardContextTypes.StandardContextData.ContainsKey(displayContextType))
                {
                    StandardContextTypes.ContextData displayWithData =
                        StandardContextTypes.StandardContextData[displayContextType];
                    if (ContextData == null)
                    {
                        ContextData = displayWithData;
                    }
                    else {
                        ContextData = (StandardContextTypes.ContextData)ContextData.Clone();
                        ContextData.Code = displayWithData.Code;
                        ContextData.Description = displayWithData.Description;
                        ContextData.Name = displayWithData.Name;
                    }
                }
                if (ContextData == null)
                {
                    ContextData = new StandardContextTypes.ContextData(null, null, null, Color.Empty);
                }
            }

            /// <summary>
            /// Structure form: same lookup as above, plus the parent flag, the display-name flag
            /// and the level, and it marks the entry as a structure context.
            /// </summary>
            public AttribContext(string element, string attribute,
                    string contextType, ContextPurpose purpose,
                    int contextPriority, string displayContextType,
                    bool isParentContext, bool mustUseDisplayName,
                    int level) :
                this(element, attribute,
                    contextType, purpose,
                    contextPriority, displayContextType)
            {
                IsParentContext = isParentContext;
                MustUseDisplayName = mustUseDisplayName;
                Level = level;
                IsStructureContext = true;
            }

        }

        public class ContextComparer : IComparer
        {
            /// <summary>
            /// Orders pairs by ascending ContextPriority, then by OriginalOrder. ArrayList.Sort is
            /// not stable, so the OriginalOrder tie-break keeps pairs of equal priority in their
            /// previous order.
            /// </summary>
            public int Compare(object x, object y)
            {
                IContextInfo xInfo = ((Pair<IContextInfo, AttribContext>)x).First;
                IContextInfo yInfo = ((Pair<IContextInfo, AttribContext>)y).First;
                int xPriority = ((Pair<IContextInfo,AttribContext>)x).Second.ContextPriority;
                int yPriority = ((Pair<IContextInfo, AttribContext>)y).Second.ContextPriority;
                if (xPriority < yPriority)
                    return -1;
                else if (xPriority > yPriority)
                    return 1;
                else
                {
                    return ((Pair<IContextInfo, AttribContext>)x).Second.
                        OriginalOrder - ((Pair<IContextInfo, AttribContext>)y).Second.OriginalOrder;
                }
            }
        }

        /// <summary>
        /// Returns the context for the first table entry whose Element equals tagName and that
        /// either has no attribute or finds a non-empty quoted value for it in the tag. If no entry
        /// qualifies, it returns null. For tag '&lt;p type="note"&gt;' and attribute 'type', the
        /// value 'note' becomes sContext.
        /// </summary>
        protected IContextInfo GetContextFromTag(string tag, string tagName, out AttribContext atrribContext)
        {
            atrribContext = null;
            string sContext = "";
            // Process tag here to determine context //
            AttribContext[] contextVals = GetContextArray();
            int i;
            for (i = 0; i <= contextVals.GetUpperBound(0); i++)
            {
                if (contextVals[i].Element == tagName)
                {
                    if (contextVals[i].Attribute.Length == 0)
                        break;
                   
                    // Look for embedded context type
                    int nPos = tag.IndexOf(contextVals[i].Attribute + "=\"", StringComparison.InvariantCultureIgnoreCase);
                    if (nPos != -1)
                    {
                        // Skips the attribute name plus '=' and the opening quote, leaving text
                        // that starts with the value.
                        string sNext = tag.Substring(nPos + 2 + contextVals[i].Attribute.Length);
                        nPos = sNext.IndexOf("\"");
                        if (nPos != -1)
                        {
                            sNext = sNext.Substring(0, nPos);
                            if (sNext.Length > 0)
                            {
                                sContext = sNext;
                                if (sContext.Length > 0)
                                    break;
                            }
                        }
                    }
                }
            }

            // The loop leaves i in range only by breaking on a match.
            if (i > contextVals.GetUpperBound(0))
                return null;

            atrribContext = contextVals[i];
            string sType = contextVals[i].ContextType;
            // An empty ContextType hands the decision to the derived class; otherwise a context of
            // that type is built here from the table entry.
            if (sType.Length == 0)
                return InterpretTagContext(sContext, tag, tagName);
            else
            {
                IContextInfo ctxInfo = PropertiesFactory.CreateContextInfo(sType);
                // Set the context meta data. This should be set by derived //
                // classes to any meta data that they would like to set in  //
                // the context, but in case they didn't override the method //
                // then we will at least set the generic value that was     //
                // specified on this tag.                                   //
                SetContextMetaData(ctxInfo, sType, sContext);
                ctxInfo.Purpose = contextVals[i].Purpose;
                bool onlyWellKnown;
                // Formatting attributes on the context tag become the context's default
                // formatting; the well-known flag is not used here.
                ctxInfo.DefaultFormatting = _FormattingParser.ParseFormattingTag(tag,out onlyWellKnown);
                if (contextVals[i].ContextData != null)
                {
                    ctxInfo.DisplayName = contextVals[i].ContextData.Name;
                    ctxInfo.DisplayCode = contextVals[i].ContextData.Code;
                    ctxInfo.Description = contextVals[i].ContextData.Description;
                    ctxInfo.DisplayColor = contextVals[i].ContextData.Color;
                }
                return ctxInfo;
            }
        }

        /// <summary>
        /// An empty tag touches the stacks only when it carries a context. It has no closing tag,
        /// so its entries are removed when an enclosing close tag unwinds the stack. An open tag
        /// always pushes its name, with a flag telling RemoveContext whether a context goes with
        /// it.
        /// </summary>
        private void CheckAndApplyContext(string tag)
        {
            TagType tagType = GetTagType(tag);
            // Process Tag here to see if context is present //
            string tagName = GetTagName(tag);

            IContextInfo ctxInfo = null;
            AttribContext attributeContext = null;
            if (tagType == TagType.EmptyTag)
            {
                ctxInfo = GetContextFromTag(tag, tagName, out attributeContext);
                if (ctxInfo != null)
                {

                    if (_Contexts.Count > 0)
                    {
                        // Lets a derived class check the new tag against the element of the
                        // innermost open context.
                        ValidateNewTag(_Contexts[_Contexts.Count - 1].Second.Element, tagName);
                    }
                    _Contexts.Add(new Pair<IContextInfo,AttribContext>(ctxInfo, attributeContext));
                    _ContextHasChanged = true;
                    _FoundTranslatableContent = false;
                    _TagStack.Add(tagName);
                    _ContextPushedList.Add(true);
                }
            }
            else if (tagType == TagType.OpenTag)
            {
                if (_Contexts.Count > 0)
                {
                    ValidateNewTag(_Contexts[_Contexts.Count - 1].Second.Element, tagName);
                }
                _TagStack.Add(tagName);
                bool bPushed = false;
                ctxInfo = GetContextFromTag(tag, tagName, out attributeContext);
                if (ctxInfo != null)
                {
                    IList<IContextInfo> contexts = new List<IContextInfo>();
                    contexts.Add(ctxInfo);
                    // Replaces the structure info with one built from this context alone, or with
                    // null if the table does not mark its type as a structure context.
                    _ContextProps.StructureInfo = CreateStructureContext(contexts, null);
                    if (_ContextProps.StructureInfo != null)
                    {
                        _LastAttribContext = FindAttribContext(_ContextProps.StructureInfo.ContextInfo);
                    } else
                    {
                        _LastAttribContext = null;
                    }
                    if (_LastAttribContext != null && _LastAttribContext.IsParentContext)
                    {
                        AttribContext topContext = null;
                        if (_ParentReferenceStack.Count > 0)
                        {
                            topContext =
                                FindAttribContext(_ParentReferenceStack[_ParentReferenceStack.Count - 1].ContextInfo);
                        }
                        // We want to pop all the previous contexts that are not parents of this //
                        // parent context. Parent levels are determined by comparing the         //
                        // "level" meta values.                                                  //
                        while (topContext != null && _ParentReferenceStack.Count > 0 && _LastAttribContext.Level <= topContext.Level)
                        {
                            // At equal table levels, the 'level' metadata decides: if both values
                            // parse as integers and the new one is larger, the new context nests
                            // under the top and the loop stops. Otherwise the top is closed. For
                            // example, a new table level 2 over an open level 1 keeps the open
                            // one, while a new level 1 over an open level 2 pops it.
                            string currentLevel = ctxInfo.GetMetaData("level");
                            string topLevel = _ParentReferenceStack[_ParentReferenceStack.Count - 1].ContextInfo.GetMetaData("level");
                            if (_LastAttribContext.Level == topContext.Level)
                            {
                                if (currentLevel != null && topLevel != null)
                                {
                                    int n1, n2;
                                    bool n1Parsed = int.TryParse(currentLevel, out n1);
                                    bool n2Parsed = int.TryParse(topLevel, out n2);
                                    if (n1Parsed && n2Parsed && n1 > n2)
                                        break;
                                }
                            } 
                            _ParentReferenceStack.RemoveAt(_ParentReferenceStack.Count - 1);
                            if (_ParentReferenceStack.Count > 0)
                            {
                                topContext = FindAttribContext(
                                    _ParentReferenceStack[_ParentReferenceStack.Count - 1].ContextInfo);
                            } else
                            {
                                topContext = null;
                            }
                        }
                        if (_ParentReferenceStack.Count > 0)
                        {
                            // The remaining top entry, if any, becomes the parent.
                            _ContextProps.StructureInfo.ParentStructure = _ParentReferenceStack[_ParentReferenceStack.Count - 1];
                        } else
                        {
                            _ContextProps.StructureInfo.ParentStructure = null;
                        }
                        // A clone is pushed rather than the StructureInfo held by the shared
                        // context properties, whose ParentStructure OutputPendingContextChanges
                        // may later reassign.
                        _ParentReferenceStack.Add((IStructureInfo)_ContextProps.StructureInfo.Clone());
                        if (_ContextProps.StructureInfo.MustUseDisplayName)
                        {
                            // A structure that must show its display name is reported at once,
                            // without waiting for translatable content.
                            Output.ChangeContext((IContextProperties)_ContextProps.Clone());
                        }
                    }
                    _Contexts.Add(new Pair<IContextInfo,AttribContext>(ctxInfo, attributeContext));
                    bPushed = true;
                    _ContextHasChanged = true;
                    _FoundTranslatableContent = false;
                }
                // Recorded even when no context was pushed, which keeps this list the same length
                // as _TagStack.
                _ContextPushedList.Add(bPushed);
            }
            else if (tagType == TagType.CloseTag)
            {
                RemoveContext(tagName);
            }
        }

        /// <summary>
        /// Does nothing until a change is pending and content has been seen, so several tags opened
        /// or closed with no text between produce one ChangeContext call. SortContextList fills
        /// _ContextProps.Contexts before a missing structure is built from it. A structure already
        /// set by an open tag gets the current top parent only if it is not itself a parent
        /// context.
        /// </summary>
        private void OutputPendingContextChanges()
        {
            if (_ContextHasChanged && _FoundTranslatableContent)
            {
                if (_Contexts.Count > 0)
                {

                    SortContextList(_Contexts);

                    IStructureInfo parent = null;
                    if (_ParentReferenceStack.Count > 0)
                    {
                        parent = _ParentReferenceStack[_ParentReferenceStack.Count - 1];
                    }
                    if (_ContextProps.StructureInfo == null)
                    {
                        _ContextProps.StructureInfo = CreateStructureContext(_ContextProps.Contexts, parent);
                        if (_ContextProps.StructureInfo != null)
                        {
                            _LastAttribContext = FindAttribContext(_ContextProps.StructureInfo.ContextInfo);
                        }
                        else
                        {
                            _LastAttribContext = null;
                        }
                    }
                    else if (!_LastAttribContext.IsParentContext)
                    {
                        _ContextProps.StructureInfo.ParentStructure = parent;
                    }

                    Output.ChangeContext((IContextProperties)_ContextProps.Clone());
                }
                // Cleared even when no contexts are open, in which case nothing is reported;
                // without content the flag stays set until content arrives.
                _ContextHasChanged = false;
            }
        }

        // Allow derived classes a chance to butt in. //
        protected virtual void ValidateNewTag(string oldTagName, string newTagName)
        {

        }

        /// <summary>
        /// Pops tags until one matches tagName case-insensitively, dropping the context of every
        /// popped tag that had one. With the stack [doc, p, br] where br carried a context, closing
        /// 'p' pops br and its context, then p. A name that is not on the stack empties the whole
        /// stack.
        /// </summary>
        protected void RemoveContext(string tagName)
        {
            if (_TagStack.Count > 0)
            {
                string sTag = null;
                do
                {
                    sTag = _TagStack[_TagStack.Count - 1];
                    _TagStack.RemoveAt(_TagStack.Count - 1);
                    if (_ContextPushedList.Count > 0)
                    {
                        bool bPushed = _ContextPushedList[_ContextPushedList.Count - 1];
                        _ContextPushedList.RemoveAt(_ContextPushedList.Count - 1);
                        if (bPushed)
                        {
                            if (_Contexts.Count > 0)
                            {
                                _Contexts.RemoveAt(_Contexts.Count - 1);
                                _ContextHasChanged = true;
                                _FoundTranslatableContent = false;
                            }
                        }
                    }
                } while (!tagName.Equals(sTag, StringComparison.OrdinalIgnoreCase) && _TagStack.Count > 0);
            }
        }

        /// <summary>
        /// Numbers the pairs 1..n in their current order, sorts a separate list by priority, then
        /// rebuilds _ContextProps.Contexts from it; the list passed in keeps its order. For
        /// example, priorities [5, 1, 5] put the second pair first, then the first, then the third.
        /// </summary>
        public void SortContextList(List<Pair<IContextInfo, AttribContext>> list)
        {
            List<Pair<IContextInfo, AttribContext>> copySort = new List<Pair<IContextInfo, AttribContext>>();
            int nAttrib = 1;
            foreach (Pair<IContextInfo, AttribContext> pair in list)
            {
                // Make a copy of the original list //
                AttribContext attribContext = pair.Second;
                attribContext.OriginalOrder = nAttrib++;
                copySort.Add(pair);
            }

            // Sort the list based on the key value //
            ArrayList arrayList = ArrayList.Adapter(copySort);
            arrayList.Sort(new ContextComparer());

            // Rearrange the original order as appropriate //
            _ContextProps.Contexts.Clear();
            foreach (Pair<IContextInfo, AttribContext> pair in copySort)
            {
                _ContextProps.Contexts.Add(pair.First);
            }
        }

        // Derived classes can override this this to do something //
        // like add a meta data value for the tool tip            //
        protected virtual void SetContextMetaData(IMetaDataContainer metaDataContainer, string contextType, string attribute)
        {
            // By default the attribute value is stored under 'generic'.
            metaDataContainer.SetMetaData("generic", attribute);
        }

        /// <summary>
        /// Only the first context is considered. It yields a structure when a table entry with the
        /// same ContextType is marked as a structure context.
        /// </summary>
        protected virtual IStructureInfo CreateStructureContext(IList<IContextInfo> contexts, IStructureInfo parentStructure)
        {
            AttribContext[] attributeContext = GetContextArray();
            if (contexts.Count > 0)
            {
                IContextInfo structureContext = contexts[0];
                foreach (AttribContext ac in attributeContext)
                {
                    if (structureContext.ContextType == ac.ContextType && ac.IsStructureContext)
                    {
                        return PropertiesFactory.CreateStructureInfo(structureContext,
                            ac.MustUseDisplayName, parentStructure);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first table entry with the same ContextType, whatever its element, or null.
        /// </summary>
        protected virtual AttribContext FindAttribContext(IContextInfo contextInfo)
        {
            AttribContext[] attributeContext = GetContextArray();
            foreach (AttribContext ac in attributeContext)
            {
                if (contextInfo.ContextType == ac.ContextType)
                {
                    return ac; 
                }
            }
            return null;
        }

        public override void StructureTag(IStructureTagProperties tagInfo)
        {
            // The base handles the tag first; the context stacks are updated afterwards.
            base.StructureTag(tagInfo);

            // Take care of context flag //
            CheckAndApplyContext(tagInfo.TagContent);
        }

        public override void Text(ITextProperties textInfo)
        {
            // Text made only of whitespace, carriage returns and line feeds does not count as
            // content, so it cannot trigger a pending context report.
            if (!_FoundTranslatableContent)
            {
                string sText = textInfo.Text;
                sText = sText.Replace("\n", "");
                sText = sText.Replace("\r", "");
                sText = sText.Trim();
                _FoundTranslatableContent = (sText.Length > 0);
            }

            OutputPendingContextChanges();

            base.Text(textInfo);
        }

        public override void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo)
        {
            // Any inline tag counts as content, so pending context changes are reported before the
            // tag is passed on.
            _FoundTranslatableContent = true;
            OutputPendingContextChanges();
            base.InlinePlaceholderTag(tagInfo);
        }

        public override void InlineStartTag(IStartTagProperties tagInfo)
        {
            _FoundTranslatableContent = true;
            OutputPendingContextChanges();
            base.InlineStartTag(tagInfo);
        }

        public override void InlineEndTag(IEndTagProperties tagInfo)
        {
            _FoundTranslatableContent = true;
            OutputPendingContextChanges();
            base.InlineEndTag(tagInfo);
        }

        // Set the context info which was passed to the parser //
        public void SetFileProperties(IFileProperties properties)
        {
            _FileConversionProperties = properties.FileConversionProperties;
        }

        // Implementation of the INativeContentCycleAware //
        public void StartOfInput()
        {
            // Must run before any tag or text is processed; the other methods use these properties
            // without checking for null.
            _ContextProps = PropertiesFactory.CreateContextProperties();
        }

        public void EndOfInput()
        {
        }

    }
}
