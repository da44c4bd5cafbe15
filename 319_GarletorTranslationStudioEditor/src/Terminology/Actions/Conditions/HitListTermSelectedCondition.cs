/*
 * An enabled condition that is true only while a termbase is connected and a hit-list term is
 * selected. It subscribes to HitListSelectionChangedEvent in its constructor and caches each
 * event's selected term. After caching, it calls UpdateValue so that whatever uses the condition
 * re-evaluates.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.TranslationStudio.Terminology;
using Garletor.TranslationStudio.Terminology.HitList;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions.Conditions
{
	internal class HitListTermSelectedCondition : TermbaseConnectedCondition
	{
		private readonly IEventAggregator _eventAggregator;

		public HitListTermSelectedCondition(IEventAggregator eventAggregator, Api.Editor.IEditorService editorService) : base(editorService)
		{
			_eventAggregator = eventAggregator;
			// The subscription is made at construction, so SelectedTerm stays null until the first
			// selection event arrives after this object is created.
			_eventAggregator.GetEvent<HitListSelectionChangedEvent>().Subscribe(OnHitListTermSelectedChanged);
		}

		public TermHit SelectedTerm { get; private set; }

		private void OnHitListTermSelectedChanged(HitListSelectionChangedEvent e)
		{
			SelectedTerm = e.SelectedTerm;

			UpdateValue();
		}

		protected override bool GetValue()
		{
			// The base termbase-connected check is combined with a non-null selection, so clearing
			// the selection (a null SelectedTerm) disables the condition.
			return base.GetValue() && (SelectedTerm != null);
		}
	}
}
