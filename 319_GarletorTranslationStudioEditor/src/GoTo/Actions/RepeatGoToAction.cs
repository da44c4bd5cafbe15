using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.TranslationStudio.Editor.TranslationEditor.GoTo;

namespace Garletor.TranslationStudio.Editor.GoTo.Actions
{
	/// <summary>
	/// Goes again to what the go to dialog went to last (kept in the go to preferences), on from the active segment.
	/// Does nothing before the first go to.
	/// </summary>
	internal class RepeatGoToAction : AbstractActiveDocumentEditingViewAction
	{
		private readonly IUserSettingsService _userSettingsService;
		private readonly IMessageService _messageService;

		public RepeatGoToAction(IEditorService editorService, IUserSettingsService userSettingsService, IMessageService messageService)
			: base("EditorView.EditMenu.RepeatGoTo", StringResources.RepeatGoToAction_Name, editorService)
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
			if (preferences.GoToType == GoToType.Number && !string.IsNullOrEmpty(preferences.SegmentNumber))
			{
				GoToAction.GoTo(view, new GoToSegmentNumberPredicate(preferences.SegmentNumber), _messageService);
			}
		}
	}
}
