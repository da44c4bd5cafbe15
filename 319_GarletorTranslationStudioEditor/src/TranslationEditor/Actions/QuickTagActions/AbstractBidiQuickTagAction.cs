using Garletor.Desktop.Platform.CommandBars;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	/// <summary>
	/// Inserts a bidirectional mark at the target selection: the left-to-right mark ("LRM", U+200E) or the
	/// right-to-left mark ("RLM", U+200F). Enabled while there is an active segment.
	/// </summary>
	internal abstract class AbstractBidiQuickTagAction : AbstractAction
	{
		private readonly string _code;
		private readonly IActiveSegmentCondition _condition;

		protected AbstractBidiQuickTagAction(string code, IActiveSegmentCondition condition)
		{
			_code = code;
			_condition = condition;
		}

		/// <summary>
		/// The mark's character.
		/// </summary>
		protected string Mark => _code == "RLM" ? "\u200F" : "\u200E";

		protected override void OnInit()
		{
			base.OnInit();
			EnabledCondition = _condition;
		}

		public override void Execute()
		{
			var target = _condition.ActiveView?.TargetEditControl;
			if (target == null)
			{
				return;
			}
			using (var fragment = target.Document.CreateDocumentFragment())
			{
				IChangeableTextNode textNode = fragment.NodeFactory.CreateText(Mark);
				fragment.Add(textNode);
				target.ReplaceSelection(fragment);
			}
		}
	}
}
