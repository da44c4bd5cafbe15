namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.Conditions
{
    using System;

    using Garletor.Desktop.Platform.Extensions;
    using Garletor.Desktop.Platform.Services;
    using Garletor.TranslationStudio.Api.Editor;
    using Garletor.TranslationStudio.Api.Editor.Commands;
    using Garletor.TranslationStudio.Api.Editor.Conditions;
    using Garletor.TranslationStudio.Editor.EditorSubsegment.View.Wpf.Events;

    /// <summary>
    /// True when the active segment is unlocked, translation results exist and the subsegment
    /// matches window has a current result. It re-evaluates on each fragment match change event.
    /// </summary>
    internal class ActiveSegmentFragmentMatchCondition : ActiveSegmentNotLockedCondition, IActiveSegmentFragmentMatchCondition
    {
        private readonly IEventAggregator _eventAggregator;

        public ActiveSegmentFragmentMatchCondition(IEditorService editorService, IEventAggregator eventAggregator)
            : base(editorService)
        {
            _eventAggregator = eventAggregator;
            // The subscription lasts as long as the aggregator; each change re-evaluates the
            // value.
            _eventAggregator.GetEvent<FragmentMatchCurrentSearchResultChanged>().Subscribe(o => { UpdateValue(); });
        }

        private void SubsegmentMatchesWindow_CurrentSearchResultChanged(object sender, EventArgs e)
        {
            UpdateValue();
        }

        protected override bool GetValue()
        {
            // Order matters: the lock check runs first. A window that isn't open (or can't be, as the
            // subsegment matches window under Mono, which has no WPF) has no result.
            return base.GetValue() && EditorService.TranslationMemoryWindow?.EditorTranslationResults != null &&
                   EditorService.SubsegmentMatchesWindow?.CurrentSearchResult != null;
        }
    }
}
