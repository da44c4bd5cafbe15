/*
 * Holds the parsing state for the content control being read: its properties, the paragraph units
 * produced inside it, the serialized entities of its sdt content and the revision marker tags it
 * has collected. Nested controls are handled in pairs. PushState moves the current fields onto a
 * stack and resets them for the inner control, and PopState moves them back. Lists and builders
 * are handed over by reference, not copied. The locked-control depth, IsLockedContentControl and
 * IsContentHidden are neither saved nor reset by push and pop. The query helpers pick out main
 * content control units through the IsContentControlMainParagraphUnit extension.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls
{
    internal class ContentControlParserContext
    {
        /// <summary>
        /// Revision marker entities in the order they were collected. GetCollectedRevisionTags
        /// joins them with ";".
        /// </summary>
        private List<string> _revisionMarkerTags;
        /// <summary>
        /// Serialized entities (Entity.ToString()) of the sdt content, kept in order so
        /// GetSdtContentPreservedEntities can concatenate them back into inner XML.
        /// </summary>
        private List<String> _sdtContentFullInnerXml;
        private List<IParagraphUnit> _paragraphUnits;
        /// <summary>
        /// Holds one saved outer state per nesting level. The top entry is the directly enclosing
        /// control.
        /// </summary>
        private readonly Stack<ContentControlParserContext> _states;

        public virtual string Type { get; set; }
        public virtual string Title { get; set; }
        public virtual string Tag { get; set; }
        /// <summary>
        /// Counts start tags minus end tags seen while IsLockedContentControl is true. Zero means
        /// no element nested inside the locked control is still open.
        /// </summary>
        public int LockedContentControlLevel { get; private set; }
        public virtual ContentControlDataBinding DataBinding { get; set; }
        public virtual StringBuilderWrapper ContentControlInnerXml { get; protected set; }
        public virtual bool IsShowingPlaceholderText { get; set; }
        public virtual bool IsLockedContentControl { get; set; }
        public virtual string DefaultTextPlaceholderName { get; set; }
        public bool IsPlainText { get; set; }
        public List<Entity> TableMetadata { get; private set; }
        public bool HasApplicableDeletedContent { get; set; }
        public virtual IRevisionMarker CurrentRevisionMarker { get; set; }
        public virtual IParagraphUnit TitleParagraphUnit { get; set; }
        public IParagraphUnit MainStructureParagraphUnit { get; set; }
        public virtual List<IParagraphUnit> ParagraphUnits { get { return _paragraphUnits; } }
        public bool IsContentHidden { get; set; }
        /// <summary>
        /// PushState resets this to 0 for the inner control when the outer control has already
        /// produced paragraph units.
        /// </summary>
        public virtual int SdtStartTagPosition { get; set; }

        public ContentControlParserContext()
        {
            _revisionMarkerTags = new List<string>();
            _paragraphUnits = new List<IParagraphUnit>();
            _states = new Stack<ContentControlParserContext>();
            ContentControlInnerXml = new StringBuilderWrapper();
            _sdtContentFullInnerXml = new List<string>();
            // The default type. PushState restores this same value for each inner control.
            Type = "Text";
            TableMetadata = new List<Entity>();
        }

        /// <summary>
        /// Counting happens only while the control is locked. For example, start, start, end leaves
        /// the level at 1. Any other entity type leaves the level unchanged.
        /// </summary>
        public virtual void UpdateLevelForInnerContentControl(EntityType entityType)
        {
            if (!IsLockedContentControl)
            {
                return;
            }

            if (entityType == EntityType.StartTag)
            {
                IncreaseLockedContentControlLevel();
            }

            if (entityType == EntityType.EndTag)
            {
                DecreaseLockedContentControlLevel();
            }
        }

        /// <summary>
        /// Clears the lock only once every counted start tag has been matched by an end tag. The
        /// level itself is not changed here.
        /// </summary>
        public virtual void TryUnlockContentControl()
        {
            if (IsLockedContentControlLevelZero())
            {
                IsLockedContentControl = false;
            }
        }

        public virtual bool IsOutsideLockedContentControl()
        {
            return LockedContentControlLevel == 0;
        }       

        /// <summary>
        /// Finds the first entity whose serialized text starts with "&lt;w:del" (ordinal match) and
        /// drops it and everything after it. For example, with 5 entries and a match at index 2,
        /// count is 3 and entries 2 to 4 are removed. With no match, the list is kept as it is.
        /// </summary>
        public virtual void RemoveEntitiesInsideDeletedRevision()
        {
            var index = _sdtContentFullInnerXml.FindIndex(elem => elem.StartsWith("<w:del", StringComparison.Ordinal));
            if (index == -1)
            {
                return;
            }

            var count = _sdtContentFullInnerXml.Count - index;
            _sdtContentFullInnerXml.RemoveRange(index, count);
        }

        /// <summary>
        /// List.Remove drops only the first entry whose string equals entity.ToString(). When no
        /// entry matches, nothing happens.
        /// </summary>
        public virtual void RemoveStdContentEntity(Entity entity)
        {
            _sdtContentFullInnerXml.Remove(entity.ToString());
        }

        public virtual void SaveSdtContentEntity(Entity entity)
        {
            _sdtContentFullInnerXml.Add(entity.ToString());
        }

        /// <summary>
        /// Joins the entries with no separator in between. When nothing has been saved, the result
        /// is an empty string.
        /// </summary>
        public virtual string GetSdtContentPreservedEntities()
        {
            StringBuilderWrapper innerXmlBuilder = new StringBuilderWrapper();
            foreach (var serializedEntity in _sdtContentFullInnerXml)
            {
                innerXmlBuilder.Append(serializedEntity);
            }

            return innerXmlBuilder.ToString();
        }

        public virtual void ClearSdtContentPreservedEntites()
        {
            _sdtContentFullInnerXml.Clear();
        }

        public void CollectRevisionMarkerTag(string entity)
        {
            _revisionMarkerTags.Add(entity ); 
        }

        /// <summary>
        /// For example, tags "a" and "b" give "a;b". An empty list gives an empty string.
        /// </summary>
        public string GetCollectedRevisionTags()
        {
            return string.Join(";", _revisionMarkerTags); 
        }

        public virtual void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }

        public virtual DrarovexContentControlTagSpecification GetDrarovexTagSpecification()
        {
            return new DrarovexContentControlTagSpecification(Type, IsLockedContentControl, IsShowingPlaceholderText);
        }

        /// <summary>
        /// The snapshot receives this instance's lists, builder and data binding by reference. This
        /// instance then gets new empty objects, so the inner control never writes into the outer
        /// control's collections before PopState puts them back.
        /// </summary>
        public virtual void PushState()
        {
            var contentControlContext = new ContentControlParserContext();

            contentControlContext._paragraphUnits = _paragraphUnits;
            contentControlContext._sdtContentFullInnerXml = _sdtContentFullInnerXml;
            contentControlContext.TitleParagraphUnit = TitleParagraphUnit;
            contentControlContext.Title = Title;
            contentControlContext.Tag = Tag;
            contentControlContext.Type = Type;
            contentControlContext.IsShowingPlaceholderText = IsShowingPlaceholderText;
            contentControlContext.DataBinding = DataBinding;
            contentControlContext.ContentControlInnerXml = ContentControlInnerXml;
            contentControlContext.SdtStartTagPosition = SdtStartTagPosition;
            contentControlContext.CurrentRevisionMarker = CurrentRevisionMarker;
            contentControlContext._revisionMarkerTags = _revisionMarkerTags;
            contentControlContext.HasApplicableDeletedContent = HasApplicableDeletedContent;
            contentControlContext.MainStructureParagraphUnit = MainStructureParagraphUnit;
            contentControlContext.TableMetadata = TableMetadata;
            contentControlContext.DefaultTextPlaceholderName = DefaultTextPlaceholderName;
            contentControlContext.IsPlainText = IsPlainText;

            _states.Push(contentControlContext);

            // The snapshot already holds the old position. The live value is kept only while the
            // outer control has no paragraph units yet; otherwise the inner control starts at 0.
            SdtStartTagPosition = _paragraphUnits.Count == 0 ? SdtStartTagPosition : 0;

            _paragraphUnits = new List<IParagraphUnit>();
            _sdtContentFullInnerXml = new List<string>();
            TitleParagraphUnit = null;
            Title = null;
            Tag = null;
            IsShowingPlaceholderText = false;
            DataBinding = null;
            Type = "Text";
            ContentControlInnerXml = new StringBuilderWrapper();
            CurrentRevisionMarker = null;
            _revisionMarkerTags = new List<string>();
            HasApplicableDeletedContent = false;
            MainStructureParagraphUnit = null;
            TableMetadata = new List<Entity>();
            DefaultTextPlaceholderName = null;
            IsPlainText = false;
        }

        /// <summary>
        /// Restores every field that PushState saved. Stack.Pop throws InvalidOperationException
        /// when nothing was pushed. The inner control's paragraph unit list is replaced here, so
        /// callers must read it before popping.
        /// </summary>
        public virtual void PopState()
        {
            var state = _states.Pop();
            _paragraphUnits = state._paragraphUnits;
            _sdtContentFullInnerXml = state._sdtContentFullInnerXml;
            TitleParagraphUnit = state.TitleParagraphUnit;
            Title = state.Title;
            Tag = state.Tag;
            Type = state.Type;
            IsShowingPlaceholderText = state.IsShowingPlaceholderText;
            DataBinding = state.DataBinding;
            ContentControlInnerXml = state.ContentControlInnerXml;
            SdtStartTagPosition = state.SdtStartTagPosition;
            CurrentRevisionMarker = state.CurrentRevisionMarker;
            _revisionMarkerTags = state._revisionMarkerTags;
            HasApplicableDeletedContent = state.HasApplicableDeletedContent;
            MainStructureParagraphUnit = state.MainStructureParagraphUnit;
            TableMetadata = state.TableMetadata;
            DefaultTextPlaceholderName = state.DefaultTextPlaceholderName;
            IsPlainText = state.IsPlainText;
        }

        /// <summary>
        /// Stack.ToList orders the states from the most recently pushed to the oldest. Wrapping a
        /// new list means callers cannot change the stack through the result.
        /// </summary>
        public virtual ReadOnlyCollection<ContentControlParserContext> PeekStates()
        {
            return new ReadOnlyCollection<ContentControlParserContext>(_states.ToList());
        }

        private void IncreaseLockedContentControlLevel()
        {
            LockedContentControlLevel++;
        }

        private void DecreaseLockedContentControlLevel()
        {
            LockedContentControlLevel--;
        }

        public virtual bool IsLockedContentControlLevelZero()
        {
            return LockedContentControlLevel == 0;
        }

        /// <summary>
        /// Counts main content control units whether or not they are structure units.
        /// </summary>
        public virtual bool NumberOfContentControlMainParagraphUnitsEqual(int count)
        {
            var paragraphUnits = _paragraphUnits.Where(p => p.IsContentControlMainParagraphUnit()).ToList(); 
            return paragraphUnits.Count() == count;
        }

        /// <summary>
        /// Like the count above, but skips structure units. For example, one structure unit and two
        /// text units that are all main units match a count of 2 here and 3 above.
        /// </summary>
        public virtual bool NumberOfContentControlMainNonStructureParagraphUnitsEqual(int count)
        {
            var paragraphUnits = _paragraphUnits.Where(pu => !pu.IsStructure && pu.IsContentControlMainParagraphUnit()).ToList();
            return paragraphUnits.Count() == count;
        }

        /// <summary>
        /// Returns, in list order, the first non-structure unit that is either a main content
        /// control unit or carries the ParagraphForPlaceholderWithTranslatableContent metadata.
        /// Returns null when there is none.
        /// </summary>
        public virtual IParagraphUnit FirstContentControlNonStructureParagraphUnit()
        {
            var paragraphUnits = _paragraphUnits
                .Where(pu => 
                    !pu.IsStructure && (
                        pu.IsContentControlMainParagraphUnit() || 
                        pu.DefaultContextContainsMetadata("ParagraphForPlaceholderWithTranslatableContent")))
                .ToList();

            return paragraphUnits.FirstOrDefault();
        }

        /// <summary>
        /// Puts the unit just before the first main content control unit. Returns -1 when no main
        /// unit exists, and Insert then throws ArgumentOutOfRangeException.
        /// </summary>
        public virtual void InsertBeforeFirstMainContentControlParagraphUnit(IParagraphUnit paragraphUnit)
        {
            var index = _paragraphUnits.FindIndex(pu => pu.IsContentControlMainParagraphUnit());
            _paragraphUnits.Insert(index, paragraphUnit);
        }

        /// <summary>
        /// First throws InvalidOperationException when no unit has the id. Only the first unit with
        /// a matching id is removed.
        /// </summary>
        public void RemoveParagraphUnit(string id)
        {
            var paraUnitToRemove = _paragraphUnits.First(p => p.Properties.ParagraphUnitId.Id == id);
            _paragraphUnits.Remove(paraUnitToRemove);
        }

        public IParagraphUnit GetMainContentParagraphUnit()
        {
            return _paragraphUnits.FirstOrDefault(p => p.IsContentControlMainParagraphUnit());
        }

        /// <summary>
        /// This is a substring test on the prefix mappings: the control counts as bound to document
        /// properties when the mappings mention either the core-properties or the
        /// extended-properties package namespace.
        /// </summary>
        public bool ContentControlIsDataBoundToDocProperties()
        {
            if (DataBinding == null || DataBinding.PrefixMappings == null)
            {
                return false;
            }

            return DataBinding.PrefixMappings.Contains("http://schemas.openxmlformats.org/package/2006/metadata/core-properties") ||
                   DataBinding.PrefixMappings.Contains("http://schemas.openxmlformats.org/officeDocument/2006/extended-properties");
        }
    }
}
