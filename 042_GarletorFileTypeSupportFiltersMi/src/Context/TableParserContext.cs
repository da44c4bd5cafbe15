/*
 * Tracks table parsing state: the content of the current table, a counter of open tables, one
 * non-translatable flag per run, and the entity range of the table properties. PushState saves
 * most of this on a stack and resets it so that a nested context can be parsed, and PopState
 * restores it. Pushes and pops must be paired.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Table;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class TableParserContext
    {
        /// <summary>
        /// Counts opened tables minus closed ones, so it reflects nesting depth. OpenTable and
        /// CloseTable must balance for AllTablesAreClosed to report true again.
        /// </summary>
        private int _tableOpened;

        private readonly Stack<TableParserContext> _states;

        public TableParserContext()
        {
            CurrentContent = new TableContent();
            _states = new Stack<TableParserContext>();
            TableNonTranslatableRuns = new List<bool>();

            TableBilingualContentHandlerWasAdded = false;
            TablePropertiesEntityStartAt = 0;
            TablePropertiesEntityEndAt = TablePropertiesEntityEndAt;

            IsNonTranslatableRun = false;
        }

        public int TablePropertiesEntityStartAt { get; set; }
        public int TablePropertiesEntityEndAt { get; set; }

        public TableContent CurrentContent { get; set; }

        public virtual string CurrentId => CurrentContent.Id.ToString();

        public virtual List<IParagraphUnit> ParagraphUnits => CurrentContent.ParagraphUnits;

        /// <summary>
        /// A table content whose Id is Guid.Empty counts as empty.
        /// </summary>
        public virtual bool CurrentContentIsEmpty => CurrentContent.Id.Equals(System.Guid.Empty);

        public virtual void ResetCurrentTableContent()
        {
            CurrentContent = new TableContent();
        }

        public bool TableBilingualContentHandlerWasAdded { get; set; }

        public virtual void UpdateCurrentXmlContent(Entity xml)
        {
            CurrentContent.Xml.Add(xml);
        }

        public virtual void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Before it is stored, each unit is given the current table's default metadata
            // collection in its default context.
            paragraphUnit.DefaultContext().SetMetadataCollection(new[] {CurrentContent.DefaultMetadataForParagraphUnits});
            CurrentContent.ParagraphUnits.Add(paragraphUnit);
        }

        public List<bool> TableNonTranslatableRuns { get; private set; }

        public bool IsNonTranslatableRun { get; set; }

        public virtual void OpenTable()
        {
            _tableOpened++;
        }

        public virtual void CloseTable()
        {
            _tableOpened--;
        }

        public virtual bool AllTablesAreClosed()
        {
            return _tableOpened == 0;
        }

        public void CollectTextRunStatusFromTable()
        {
            // Run status is recorded only while a table is open. Each recorded run resets the
            // flag, so the next run starts as translatable. For example, with one table open, a
            // first run marked non-translatable and a second run left alone produce [true, false].
            if (AllTablesAreClosed())
            {
                return;
            }

            TableNonTranslatableRuns.Add(IsNonTranslatableRun);
            IsNonTranslatableRun = false;
        }

        public virtual void PushState()
        {
            // The saved state copies the run list but shares the same CurrentContent reference.
            var state = new TableParserContext
            {
                TableNonTranslatableRuns = new List<bool>(TableNonTranslatableRuns),
                TablePropertiesEntityStartAt = TablePropertiesEntityStartAt,
                TablePropertiesEntityEndAt = TablePropertiesEntityEndAt,
                CurrentContent = CurrentContent,
                _tableOpened = _tableOpened,
                IsNonTranslatableRun = IsNonTranslatableRun
            };

            _states.Push(state);
            // The nested context starts with an empty run list, a cleared run flag and a property
            // range of 0 to 0. The open-table count and CurrentContent are carried over unchanged.
            TableNonTranslatableRuns = new List<bool>();
            IsNonTranslatableRun = false;
            TablePropertiesEntityStartAt = 0;
            TablePropertiesEntityEndAt = 0;
        }

        public virtual void PopState()
        {
            // PopState restores the run list, property range and run flag, but not CurrentContent
            // or the open-table count, which keep whatever the nested parse left. Stack.Pop throws
            // InvalidOperationException if nothing was pushed.
            var state = _states.Pop();
            TableNonTranslatableRuns = state.TableNonTranslatableRuns;
            TablePropertiesEntityStartAt = state.TablePropertiesEntityStartAt;
            TablePropertiesEntityEndAt = state.TablePropertiesEntityEndAt;
            IsNonTranslatableRun = state.IsNonTranslatableRun;
        }
    }
}
