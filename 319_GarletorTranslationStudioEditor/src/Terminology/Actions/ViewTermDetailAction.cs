/*
 * A toolbar action that, for the hit-list term currently selected, shows the termbase view part
 * and asks it to jump to that term. Its enabled state comes from a HitListTermSelectedCondition
 * created in OnInit. Execute reads the selected term from that same condition.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Events;
using Garletor.TranslationStudio.Editor.Terminology.Actions.Conditions;
using Garletor.TranslationStudio.Editor.Terminology.Events;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
	internal class ViewTermDetailAction : AbstractDynamicAction
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly IEditorService _editorService;

		private HitListTermSelectedCondition _condition;

		public ViewTermDetailAction(string id, IEventAggregator eventAggregator, IEditorService editorService) : base(id, StringResources.MultiTermViewTermDetailAction)
		{
			_eventAggregator = eventAggregator;
			_editorService = editorService;
            // The Return key's name only decorates the tooltip. This code binds no shortcut.
            Keys value = Keys.Return;
            KeysConverter keysConverter = new KeysConverter ();
            Style = ActionStyle.Button;
			Icon = ImageResources.ViewTermDetail;
			ToolTipText = StringResources.MultiTermViewTermDetailAction + " (" + keysConverter.ConvertToString (value) + ")";
		}

		protected override void OnInit()
		{
			// Execute reads _condition.SelectedTerm, so OnInit must have run before any Execute
			// call.
			_condition = new HitListTermSelectedCondition(_eventAggregator, _editorService);
			EnabledCondition = _condition;
			base.OnInit ();
		}

		public override void Execute()
		{
			// The view part is published first so it is shown before the jump-to-term event is
			// sent. The term passed is whatever the condition last cached from hit-list selection
			// events.
			_eventAggregator.Publish(new EditorShowViewPartEvent("Editor.MultiTermViewPart"));
			_eventAggregator.Publish(new TermbaseWindowJumpToTermEvent(_condition.SelectedTerm));
		}
	}
}
