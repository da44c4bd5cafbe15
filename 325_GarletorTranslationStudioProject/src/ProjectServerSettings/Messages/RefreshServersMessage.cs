/*
 * Message recording the object that asked for a server list refresh; the sender is fixed at
 * construction.
 */
namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Messages
{
    public class RefreshServersMessage
    {
        private readonly object _sender;

        public RefreshServersMessage(object sender)
        {
            _sender = sender;
        }

        public object Sender
        {
            get { return _sender; }
        }
    }
}
