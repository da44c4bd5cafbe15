/*
 * Ctrl+Shift+U action that passes the active target segment to the active document's
 * UpdateSegmentToTranslationMemory, with true as the second argument. It is enabled only while the
 * injected active-segment condition holds and the document's editor translation provider reports
 * CanUpdate. That state is recomputed on each condition change and on each
 * EditorTranslationProviderStatusChangedEvent. As a result, a provider that loses update rights
 * disables the action even when the segment does not change.
 */
using System;
using System.Windows.Forms;

using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Api.Editor.Events;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    [Shortcut(Keys.Control | Keys.Shift | Keys.U)]
    internal class AddNewTranslationToTranslationMemoryAction : AbstractAction
    {
        private readonly IActiveSegmentCondition _condition;
        private readonly IEventAggregator        _eventAggregator;

        public AddNewTranslationToTranslationMemoryAction(IActiveSegmentCondition condition, IEventAggregator eventAggregator)
        {
            _condition       = condition;
            _eventAggregator = eventAggregator;
        }

        protected override void OnInit()
        {
            base.OnInit();

            _condition.ValueChanged += _condition_ValueChanged;

            // This first value checks only the condition and not CanUpdate. Until the first change
            // or status event, the action can therefore be enabled while the provider cannot
            // update.
            Enabled = _condition.Value;
            _eventAggregator.GetEvent<EditorTranslationProviderStatusChangedEvent>()
              .Subscribe(OnEditorTranslationProviderStatusChanged);
        }

        private void OnEditorTranslationProviderStatusChanged(EditorTranslationProviderStatusChangedEvent e)
        {
            Enabled = IsActionEnabled();
        }

        private void _condition_ValueChanged(ICondition condition)
        {
            Enabled = IsActionEnabled();
        }

        private bool IsActionEnabled()
        {
            if (_condition.Value)
                return _condition.ActiveDocument?.EditorTranslationProvider?.CanUpdate ?? false;
            return false;
        }

        public override void Execute()
        {
            _condition.ActiveDocument.UpdateSegmentToTranslationMemory(_condition.ActiveView.ActiveTargetSegment, true);
        }

    }
}
