using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.AppStoreIntegration.Helpers
{
    public static class MessageServiceExtensions
    {
        /// <summary>
        /// Asks a yes/no question the user can ask not to be asked again.
        /// </summary>
        public static (Buttons selectedButtonPressed, bool isToBeRemembered) AskRepeatedQuestion(this IMessageService messageService, string question, string caption)
        {
            return messageService.AskRepeatedQuestion(question, caption, Buttons.YesNo);
        }
    }
}
