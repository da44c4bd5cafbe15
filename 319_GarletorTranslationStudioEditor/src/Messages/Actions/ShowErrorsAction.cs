/*
 * Check-style action for showing error messages. Through the base class, its caption shows the
 * count of active messages at level Error. Execute stores the check state in the service's
 * ShowErrorMessages flag.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Editor.Messages.Actions;

internal class ShowErrorsAction : AbstractShowMessagesWithLevelAction	{

	/// <summary>
	/// A separate reference is needed here because the base class keeps its copy of the service
	/// private.
	/// </summary>
	private readonly IMessagesService _messagesService;

	public ShowErrorsAction(IEditorService editorService, IMessagesService messagesService) :	base("MessagesShowErrorAction", StringResources.MessagesShowErrorsAction, editorService, messagesService) {

		base.Style = ActionStyle.Check;
		base.Checked = true;

		base.Icon = Garletor.TranslationStudio.Common.ImageResources.error;
		base.ToolTipText = StringResources.MessagesShowErrorsTip;
		_messagesService = messagesService;
	}

	public override void Execute()
	{
		_messagesService.ShowErrorMessages = base.Checked;
	}

   protected override string TextFormatWithCount => StringResources.MessagesShowErrorsAction_Format;

   /// <summary>
   /// The base class compares each active message against this level when it counts for the
   /// caption.
   /// </summary>
   protected override ErrorLevel ErrorLevel => ErrorLevel.Error;
}
