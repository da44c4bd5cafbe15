/*
 * Handles an error message by showing it through the injected message service. A null service
 * makes handling do nothing.
 */
using Garletor.Desktop.Platform.Services;

namespace Garletor.LanguageCloud.TerminologyProvider.Util.ExceptionHandling
{
	public class MessageHandlingStrategy : IHandlingStrategy
	{
		private readonly IMessageService _messageService;


		public MessageHandlingStrategy(IMessageService messageService)
		{
			_messageService = messageService;
		}

		public void Handle(string message)
		{
			_messageService?.ShowError(message);
		}
	}
}
