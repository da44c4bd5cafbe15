using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.Verification.Api
{
    /// <summary>
    /// Shows a verification message in an editor: a control made for the messages whose data the plug-in knows.
    /// </summary>
    public interface IMessageControlPlugIn
    {
        /// <summary>
        /// Whether the plug-in can make a control for the message.
        /// </summary>
        bool SupportsMessage(MessageEventArgs messageEventArgs);

        /// <summary>
        /// A control that shows the message, for the document the message is about and the segments it points at
        /// (copies of them; null when the message points at no segment).
        /// </summary>
        UserControl CreateMessageControl(IMessageControlContainer messageControlContainer, MessageEventArgs messageEventArgs,
            IBilingualDocument bilingualDocument, ISegment sourceSegment, ISegment targetSegment);
    }
}
