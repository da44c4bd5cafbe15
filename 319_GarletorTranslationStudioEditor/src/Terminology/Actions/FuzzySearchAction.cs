/*
 * Defines a check-box command that starts unchecked and, when run, broadcasts a fuzzy hit-list
 * search change through the event aggregator; whether it can be run is left to a condition object.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Terminology.Actions.Conditions;
using Garletor.TranslationStudio.Editor.Terminology.Events;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
	public class FuzzySearchAction : AbstractDynamicAction
	{
		private readonly IEventAggregator _eventAggregator;

		public FuzzySearchAction(IEventAggregator eventAggregator, IEditorService editorService)
			: base("MultiTermFuzzySearchAction", StringResources.MultiTermFuzzySearchAction)
		{
			Style = ActionStyle.CheckBox;
			Checked = false;
			Icon = ImageResources.FuzzySearch;
			ToolTipText = StringResources.MultiTermFuzzySearchAction;
			// Enablement is decided by this condition, built from the editor service, rather than
			// set directly here.
			EnabledCondition = new TermbaseConnectedCondition(editorService);

			_eventAggregator = eventAggregator;
		}

		public override void Execute()
		{
			// The event carries no data, so handlers learn only that a change was requested.
			_eventAggregator.Publish<HitListFuzzySearchChangedEvent>(new HitListFuzzySearchChangedEvent());
		}
	}
}
