/*
 * Check-style action for showing information messages. The base class keeps its caption showing
 * the count of active messages at level Note. Execute writes the check state to the service's
 * ShowInformationMessages flag.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Editor.Messages.Actions;

internal class ShowInformationAction : AbstractShowMessagesWithLevelAction
{
	/// <summary>
	/// A separate reference is needed here because the base class holds its own service field
	/// privately.
	/// </summary>
	private readonly IMessagesService _messagesService;

	public ShowInformationAction(IEditorService editorService, IMessagesService messagesService) : base("MessagesShowInformationAction", StringResources.MessagesShowInformationAction, editorService, messagesService)
	{
		base.Style = ActionStyle.Check;
		base.ToolTipText = StringResources.MessagesShowInformationTip;
		base.Icon = Garletor.TranslationStudio.Common.ImageResources.information;
		base.Checked = true;
		_messagesService = messagesService;
	}

	public override void Execute()
	{
		_messagesService.ShowInformationMessages = base.Checked;
	}

   protected override string TextFormatWithCount => StringResources.MessagesShowInformationsAction_Format;

   /// <summary>
   /// Note is the level counted, so the caption formats MessagesShowInformationsAction_Format with
   /// the number of active Note messages.
   /// </summary>
   protected override ErrorLevel ErrorLevel => ErrorLevel.Note;
}
