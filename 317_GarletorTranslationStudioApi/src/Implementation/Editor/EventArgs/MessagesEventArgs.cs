using System.Collections.Generic;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs
{
    /// <summary>
    /// The messages that were added to, removed from or changed in the messages service.
    /// </summary>
    public class MessagesEventArgs : System.EventArgs
    {
        public MessagesEventArgs(IEnumerable<IMessage> messages)
        {
            Messages = messages;
        }

        public IEnumerable<IMessage> Messages { get; }
    }
}
