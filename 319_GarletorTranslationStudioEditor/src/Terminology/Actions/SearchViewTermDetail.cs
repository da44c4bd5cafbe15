/*
 * Action that opens the termbase window at the term selected in the search hit list. Unlike the
 * insert action, it is enabled by any selected term, not only a target term. The context-menu
 * instance is also shown only when a hit was right-clicked. The contextMenu flag is appended to
 * the id to keep the two instances apart, and the tooltip shows the Return key's name.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Terminology.Actions.Conditions;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
	internal class SearchViewTermDetail : AbstractEditorViewAction
	{
		private readonly IStudioWindow _studioWindow;
		private readonly bool _contextMenu;

		public SearchViewTermDetail(IEditorService editorService, bool contextMenu, IStudioWindow studioWindow)
			: base("MultiTermSearchViewTermDetailAction_" + contextMenu, StringResources.MultiTermViewTermDetailAction, editorService)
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
		/// Built here rather than in the constructor, reading EditorService.TermbaseSearchWindow at
		/// init time.
		/// </summary>
		protected override void OnInit()
		{
			EnabledCondition = new HitListTermSelectedCondition(EditorService.TermbaseSearchWindow.HitList) { ServiceContext = _studioWindow.ServiceContext };
			if (_contextMenu)
			{
				AvailableCondition = new HitListTermClickedCondition(EditorService.TermbaseSearchWindow.HitList)
				{
					ServiceContext = _studioWindow.ServiceContext
				};
			}

			base.OnInit();
		}

		public override void Execute()
		{
			// The window is shown first; TermBaseWindow is read only afterwards for the jump.
			EditorService.ShowTermBaseWindow();
			EditorService.TermBaseWindow.JumpToTerm(EditorService.TermbaseSearchWindow.HitList.SelectedTerm);
		}
	}
}
