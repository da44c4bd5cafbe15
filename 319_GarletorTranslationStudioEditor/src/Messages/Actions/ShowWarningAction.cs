/*
 * Checkbox toggle that shows or hides warning-level messages. It starts checked, and each Execute
 * copies the current Checked value into the messages service's ShowWarningMessages flag. The base
 * class receives the warning error level and a count-bearing text format through the two
 * overridden properties.
 */
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.Editor.Messages.Actions
{
	internal class ShowWarningAction : AbstractShowMessagesWithLevelAction
	{
		private readonly IMessagesService _messagesService;

		public ShowWarningAction(IEditorService editorService, IMessagesService messagesService) 
			: base("MessagesShowWarningAction", StringResources.MessagesShowWarningsAction, editorService, messagesService)
		{
			Style = ActionStyle.CheckBox;
			Icon = ImageResources.warning;
			ToolTipText = StringResources.MessagesShowWarningsTip;
			Checked = true;
			_messagesService = messagesService;
		}
	
		public override void Execute()
		{
			// Writes the checkbox state instead of flipping the service flag, so the service and
			// the checkbox stay in step.
			_messagesService.ShowWarningMessages = Checked;
		}

		protected override string TextFormatWithCount
		{
			get { return StringResources.MessagesShowWarningsAction_Format; }
		}

		protected override ErrorLevel ErrorLevel
		{
			get { return ErrorLevel.Warning; }
		}
	}
}
