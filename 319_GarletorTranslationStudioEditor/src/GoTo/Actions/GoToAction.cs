using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.TranslationStudio.Editor.TranslationEditor.GoTo;

namespace Garletor.TranslationStudio.Editor.GoTo.Actions
{
	/// <summary>
	/// Opens the go to dialog over the active document's side-by-side view: it goes to the segment of the number typed,
	/// on from the active one; the user is told when there is none.
	/// </summary>
	internal class GoToAction : AbstractActiveDocumentEditingViewAction
	{
		private readonly IUserSettingsService _userSettingsService;
		private readonly IMessageService _messageService;

		public GoToAction(IEditorService editorService, IUserSettingsService userSettingsService, IMessageService messageService)
			: base("EditorView.EditMenu.GoTo", StringResources.GoToAction_Name, editorService)
		{
			_userSettingsService = userSettingsService;
			_messageService = messageService;
		}

		protected override bool IsActionEnabled()
		{
			return base.IsActionEnabled() && ActiveEditingView is SideBySideDocumentEditingView;
		}

		public override void Execute()
		{
			if (!(ActiveEditingView is SideBySideDocumentEditingView view))
			{
				return;
			}
			var preferences = _userSettingsService.UserSettings.GetSettingsGroup<GoToPreferences>();
			using (var dialog = new GoToDialog(new GoToSegmentNumberControl(_messageService), StringResources.GoToType_Number,
				StringResources.GoToType_Instruction_Number, preferences, predicate => GoTo(view, predicate, _messageService)))
			{
				dialog.ShowDialog();
			}
		}

		/// <summary>
		/// Goes to the next segment the predicate matches; tells the user when there is none.
		/// </summary>
		internal static bool GoTo(SideBySideDocumentEditingView view, IGoToPredicate predicate, IMessageService messageService)
		{
			if (GoToNavigator.GoToNext(view, predicate))
			{
				return true;
			}
			messageService.ShowInformation(StringResources.GoToType_NotFound_Number);
			return false;
		}
	}
}
