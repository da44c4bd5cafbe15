/*
 * Action that inserts the selected target term from the term recognition hit list into the active
 * document when that document is translatable. The contextMenu flag is appended to the id ("_True"
 * or "_False"), so two instances can coexist. Conditions are created in OnInit from the
 * recognition window's hit list. Insertion needs a selected target term, and the context-menu
 * instance also needs a right-clicked hit.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Terminology.Actions.Conditions;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
	internal class TermRecognitionInsertTranslation : AbstractEditorViewAction
	{
		private readonly IStudioWindow _studioWindow;
		private readonly bool _contextMenu;

		public TermRecognitionInsertTranslation(IEditorService editorService, bool contextMenu, IStudioWindow studioWindow)
			: base("MultiTermRecognitionInsertTranslationAction_" + contextMenu, StringResources.MultiTermInsertTermTranslation, editorService)
		{
			_contextMenu = contextMenu;
			_studioWindow = studioWindow;

            // The Insert key is only named in the tooltip through KeysConverter; nothing here
            // binds it.
            var customKey = Keys.Insert;
            var converter = new KeysConverter();

			Style = ActionStyle.PushButton;
			Icon = ImageResources.InsertTermTranslation;
            ToolTipText = StringResources.MultiTermInsertTermTranslation + " (" + converter.ConvertToString(customKey) + ")";
		}

		protected override void OnInit()
		{
			EnabledCondition = new HitListTargetTermSelectedCondition(EditorService.TermRecognitionWindow.HitList) {ServiceContext = _studioWindow.ServiceContext};

			// Only the context-menu instance gets an AvailableCondition; the toolbar instance
			// keeps whatever the base class provides.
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
			// Skips silently when no translatable document is active.
			var document = EditorService.ActiveDocument as ITranslatableDocument;
			if (document != null)
			{
				document.InsertTermText(EditorService.TermRecognitionWindow.HitList.SelectedTargetTerm);
			}
		}
	}
}
