/*
 * Keeps the mutable parse state of the content control being read: its type, title, tag, data
 * binding, placeholder and locked flags, collected paragraph units and buffered XML. Nested
 * controls use PushState and PopState, which save the outer control's values on an internal stack,
 * reset them for the inner control, and restore them afterwards. A separate counter tracks nesting
 * depth only while a locked control is open, and TryUnlockContentControl clears the lock once that
 * depth is back at zero. Helper queries pick out main paragraph units, whose default context
 * carries StartsAt or LockedContentControlParagraph metadata.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls
{
    internal class ContentControlParserContext
    {
        /// <summary>
        /// This buffer is not part of the PushState snapshot, so it keeps accumulating across
        /// nested controls until ClearSdtContentPreservedEntites empties it.
        /// </summary>
        private readonly StringBuilderWrapper _sdtContentFullInnerXml;

        /// <summary>
        /// Holds the snapshots taken by PushState; each entry is a fresh context whose own stack
        /// stays empty.
        /// </summary>
        private readonly Stack<ContentControlParserContext> _states;

        /// <summary>
        /// Not readonly because PushState swaps in a new list and PopState restores the saved one.
        /// </summary>
        private List<IParagraphUnit> _paragraphUnits;

        public virtual string Type { get; set; }

        public virtual string Title { get; set; }

        public virtual string Tag { get; set; }

        /// <summary>
        /// How many structure content controls(not translatable) we are in
        /// </summary>
        public int LockedContentControlLevel { get; private set; }

        public virtual ContentControlDataBinding DataBinding { get; set; }

        public virtual StringBuilderWrapper ContentControlInnerXml { get; protected set; }
        public virtual StringBuilderWrapper SdtContentOpeningXml { get; protected set; }

        public virtual bool IsShowingPlaceholderText { get; set; }

        public virtual bool IsLockedContentControl { get; set; }

        public virtual IParagraphUnit TitleParagraphUnit { get; set; }

        /// <summary>
        /// Returns the live list rather than a copy, so callers see and can change the current
        /// control's units.
        /// </summary>
        public virtual IList<IParagraphUnit> ParagraphUnits => _paragraphUnits;

        public virtual int SdtStartTagPosition { get; set; }

        public ContentControlParserContext()
        {
            _paragraphUnits = new List<IParagraphUnit>();
            _states = new Stack<ContentControlParserContext>();

            ContentControlInnerXml = new StringBuilderWrapper();
            SdtContentOpeningXml = new StringBuilderWrapper();
            _sdtContentFullInnerXml = new StringBuilderWrapper();
            // "Text" is the default type, the same value PushState resets to for an inner control.
            Type = "Text";
        }

        /// <summary>
        /// The level changes only while IsLockedContentControl is set: a start tag raises it and an
        /// end tag lowers it, and other entity types leave it alone. For example, two start tags
        /// followed by one end tag leave the level at 1.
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
        /// Clears the locked flag only when the nesting counter is back at zero; the counter itself
        /// is not reset here.
        /// </summary>
        public virtual void TryUnlockContentControl()
        {
            if (IsLockedContentControlLevelZero())
            {
                IsLockedContentControl = false;
            }
        }

        /// <summary>
        /// Same test as IsLockedContentControlLevelZero: true when no locked nesting is being
        /// counted.
        /// </summary>
        public virtual bool IsOutsideLockedContentControl()
        {
            return LockedContentControlLevel == 0;
        }

        /// <summary>
        /// GetSdtContentPreservedEntities returns everything appended here since the last clear.
        /// </summary>
        public virtual void SaveSdtContentEntity(Entity entity)
        {
            _sdtContentFullInnerXml.Append(entity.ToTagContent());
        }

        public virtual string GetSdtContentPreservedEntities()
        {
            return _sdtContentFullInnerXml.ToString();
        }

        public virtual void ClearSdtContentPreservedEntites()
        {
            _sdtContentFullInnerXml.Clear();
        }

        public virtual void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }

        /// <summary>
        /// Built from the current Type, locked flag and placeholder flag, so after a Push or Pop it
        /// reflects the control now on top.
        /// </summary>
        public virtual DrarovexContentControlTagSpecification GetDrarovexTagSpecification()
        {
            return new DrarovexContentControlTagSpecification(Type, IsLockedContentControl, IsShowingPlaceholderText);
        }

        /// <summary>
        /// The snapshot copies references: the saved context holds the same list and string
        /// builders, and the live fields are then pointed at new instances, so the outer control's
        /// buffers stay untouched while the inner control is parsed. IsLockedContentControl and
        /// LockedContentControlLevel are neither saved nor reset, so lock tracking carries through
        /// nested controls.
        /// </summary>
        public virtual void PushState()
        {
            var context = new ContentControlParserContext
            {
                _paragraphUnits = _paragraphUnits,
                TitleParagraphUnit = TitleParagraphUnit,
                Title = Title,
                Tag = Tag,
                Type = Type,
                IsShowingPlaceholderText = IsShowingPlaceholderText,
                DataBinding = DataBinding,
                ContentControlInnerXml = ContentControlInnerXml,
                SdtContentOpeningXml = SdtContentOpeningXml,
                SdtStartTagPosition = SdtStartTagPosition
            };

            _states.Push(context);

            // The start position is kept only if the outer control has no units yet; otherwise it
            // resets to 0. For example, with 2 units gathered and position 5, the inner control
            // starts at 0.
            SdtStartTagPosition = _paragraphUnits.Count == 0 ? SdtStartTagPosition : 0;

            _paragraphUnits = new List<IParagraphUnit>();

            TitleParagraphUnit = null;
            Title = null;
            Tag = null;
            IsShowingPlaceholderText = false;
            DataBinding = null;
            Type = "Text";

            ContentControlInnerXml = new StringBuilderWrapper();
            SdtContentOpeningXml = new StringBuilderWrapper();
        }

        /// <summary>
        /// Must match an earlier PushState, because Stack.Pop throws InvalidOperationException on
        /// an empty stack. The inner control's list and buffers are replaced by the outer ones, so
        /// this context no longer refers to them.
        /// </summary>
        public virtual void PopState()
        {
            var context = _states.Pop();

            _paragraphUnits = context._paragraphUnits;
            TitleParagraphUnit = context.TitleParagraphUnit;
            Title = context.Title;
            Tag = context.Tag;
            Type = context.Type;
            IsShowingPlaceholderText = context.IsShowingPlaceholderText;
            DataBinding = context.DataBinding;
            ContentControlInnerXml = context.ContentControlInnerXml;
            SdtContentOpeningXml = context.SdtContentOpeningXml;
            SdtStartTagPosition = context.SdtStartTagPosition;
        }

        /// <summary>
        /// Returns a read-only copy of the stack in Stack enumeration order, most recently pushed
        /// first.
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

        public bool IsLockedContentControlLevelZero()
        {
            return LockedContentControlLevel == 0;
        }

        /// <summary>
        /// Counts only main units. For example, a list with one StartsAt unit and one placeholder
        /// unit gives 1.
        /// </summary>
        public virtual bool NumberOfContentControlMainParagraphUnitsEqual(int count)
        {
            return _paragraphUnits.Count(IsContentControlMainParagraphUnit) == count;
        }

        public virtual IParagraphUnit FirstContentControlMainParagraphUnit()
        {
            return _paragraphUnits.FirstOrDefault(IsContentControlMainParagraphUnit);
        }

        public virtual IParagraphUnit FirstContentControlParagraphUnit()
        {
            // Also accepts units tagged ParagraphForPlaceholderWithTranslatableContent, so a
            // placeholder unit inserted ahead of the main units is returned first; yields null
            // when nothing matches.
            return _paragraphUnits.FirstOrDefault(pu => IsContentControlMainParagraphUnit(pu) || pu.DefaultContextContainsMetadata("ParagraphForPlaceholderWithTranslatableContent"));
        }

        /// <summary>
        /// Callers must ensure at least one main unit exists: FindIndex returns -1 otherwise, and
        /// List.Insert then throws ArgumentOutOfRangeException.
        /// </summary>
        public virtual void InsertBeforeFirstMainContentControlParagraphUnit(IParagraphUnit paragraphUnit)
        {
            var index = _paragraphUnits.FindIndex(IsContentControlMainParagraphUnit);

            _paragraphUnits.Insert(index, paragraphUnit);
        }

        /// <summary>
        /// Units carrying only the placeholder metadata do not count as main.
        /// </summary>
        private bool IsContentControlMainParagraphUnit(IParagraphUnit paragraphUnit)
        {
            return paragraphUnit.DefaultContextContainsMetadata("StartsAt")
                   || paragraphUnit.DefaultContextContainsMetadata("LockedContentControlParagraph");
        }
    }
}
