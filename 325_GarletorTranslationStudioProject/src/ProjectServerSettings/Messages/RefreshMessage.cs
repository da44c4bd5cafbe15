/*
 * Message recording the object that asked for a refresh.
 */
namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Messages
{
    public class RefreshMessage
    {
        public RefreshMessage(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; set; }
    }
}
