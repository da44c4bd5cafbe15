/*
 * Action that opens the termbase window at the term selected in the term recognition hit list. It
 * is enabled when any term is selected there. The context-menu instance additionally requires a
 * right-clicked hit. The contextMenu flag in the id keeps the toolbar and context-menu instances
 * distinct, and the tooltip names the Return key.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Terminology.Actions.Conditions;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
	internal class TermRecognitionViewTermDetail : AbstractEditorViewAction
	{
		private readonly IStudioWindow _studioWindow;
		private readonly bool _contextMenu;

		public TermRecognitionViewTermDetail(IEditorService editorService, bool contextMenu, IStudioWindow studioWindow)
			: base("MultiTermRecognitionViewTermDetailAction_" + contextMenu, StringResources.MultiTermViewTermDetailAction, editorService)
		{
			_contextMenu = contextMenu;
			_studioWindow = studioWindow;

            var customKey = Keys.Return;
            var converter = new KeysConverter();

			Style = ActionStyle.PushButton;
			Icon = ImageResources.ViewTermDetail;
            ToolTipText = StringResources.MultiTermViewTermDetailAction + " (" + converter.ConvertToString(customKey) + ")";
		}

		/// <summary>
		/// Conditions read EditorService.TermRecognitionWindow at init time, so they bind to that
		/// window's hit list.
		/// </summary>
		protected override void OnInit()
		{
			EnabledCondition = new HitListTermSelectedCondition(EditorService.TermRecognitionWindow.HitList) { ServiceContext = _studioWindow.ServiceContext };
			if (_contextMenu)
			{
				AvailableCondition = new HitListTermClickedCondition(EditorService.TermRecognitionWindow.HitList)
				{
					ServiceContext = _studioWindow.ServiceContext
				};
			}

			base.OnInit();
		}

		public override void Execute()
		{
			// Shows the termbase window before TermBaseWindow is read for the jump.
			EditorService.ShowTermBaseWindow();
			EditorService.TermBaseWindow.JumpToTerm(EditorService.TermRecognitionWindow.HitList.SelectedTerm);
		}
	}
}
