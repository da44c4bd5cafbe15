/*
 * Action that inserts the selected target term from the termbase search hit list into the active
 * document. The contextMenu flag is appended to the id, so the toolbar and context-menu instances
 * get distinct ids ending in "_False" and "_True". Conditions are built in OnInit from the search
 * window's hit list. Insertion needs a selected target term. The context-menu instance also needs
 * a right-clicked hit to be available.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Terminology.Actions.Conditions;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
	internal class SearchInsertTranslation : AbstractEditorViewAction
	{
		private readonly IStudioWindow _studioWindow;
		private readonly bool _contextMenu;

		public SearchInsertTranslation(IEditorService editorService, bool contextMenu, IStudioWindow studioWindow)
			: base("MultiTermSearchInsertTranslationAction_" + contextMenu, StringResources.MultiTermInsertTermTranslation, editorService)
		{
			_contextMenu = contextMenu;
			_studioWindow = studioWindow;

            // Only the tooltip mentions the Insert key; its display text comes from KeysConverter.
            // No key binding is made here.
            var customKey = Keys.Insert;
            var converter = new KeysConverter();

			Style = ActionStyle.PushButton;
			Icon = ImageResources.InsertTermTranslation;
            ToolTipText = StringResources.MultiTermInsertTermTranslation + " (" + converter.ConvertToString(customKey) + ")";
		}

		protected override void OnInit()
		{
			EnabledCondition = new HitListTargetTermSelectedCondition(EditorService.TermbaseSearchWindow.HitList) {ServiceContext = _studioWindow.ServiceContext};

			// Without the context-menu flag no AvailableCondition is set here, so availability is
			// left to the base class.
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
			// No active document, or one that is not translatable, makes this a no-op.
			var document = EditorService.ActiveDocument as ITranslatableDocument;
			if (document != null)
			{
				document.InsertTermText(EditorService.TermbaseSearchWindow.HitList.SelectedTargetTerm);
			}
		}
	}
}
