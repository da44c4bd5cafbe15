/*
 * Wraps a delegate in a COM-visible object whose default dispatch member, when invoked, reads the
 * document window's current event object and passes it to Handler.
 */
using System.Runtime.InteropServices;
using mshtml;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.Helpers
{
    [ComVisible(true)]
    public class DHTMLEventHandler
    {
        private readonly HTMLDocument Document;
        public DHTMLEvent Handler { get; set; }

        public DHTMLEventHandler(HTMLDocument doc)
        {
            Document = doc;
        }

        [DispId(0)]
        public void Call()
        {
            // Handler must be assigned before this is invoked.
            Handler(((DispHTMLDocument)Document).parentWindow.@event);
        }
    }
    public delegate void DHTMLEvent(IHTMLEventObj e);
}
