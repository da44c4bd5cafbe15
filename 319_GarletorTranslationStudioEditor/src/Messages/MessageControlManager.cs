/*
 * Decides whether any registered message-control plug-in can handle a message, and builds the
 * display control from the first plug-in that accepts it. Each public call gets its plug-in
 * objects from a new ObjectRegistry over the studio plug-in registry. When the message's start
 * location names both a paragraph unit and a segment, clones of the source and target segments go
 * to the plug-in.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Verification.Api;

namespace Garletor.TranslationStudio.Editor.Messages
{
    public class MessageControlManager
    {
        /// <summary>
        /// Returns true as soon as any plug-in accepts the message; with no registered plug-ins it
        /// returns false.
        /// </summary>
        public bool SupportsMessage(MessageEventArgs messageEventArgs)
        {
            IEnumerable<IMessageControlPlugIn> plugInCollection = GetMessageControlPlugIns();

            foreach (IMessageControlPlugIn plugIn in plugInCollection)
            {
                if (plugIn.SupportsMessage(messageEventArgs))
                {
                    return true;
                }
            }

            return false;
        }

        public UserControl CreateMessageControl(IMessageControlContainer messageControlContainer, MessageEventArgs messageEventArgs, IBilingualDocument bilingualDocument)
        {
            IEnumerable<IMessageControlPlugIn> plugInCollection = GetMessageControlPlugIns();

            // The first plug-in that supports the message builds the control; later plug-ins are
            // not asked.
            foreach (IMessageControlPlugIn plugIn in plugInCollection)
            {
                if (plugIn.SupportsMessage(messageEventArgs))
                {
                    SegmentId? segmentId = messageEventArgs.FromLocation.SegmentId;
                    ParagraphUnitId? paragraphId = messageEventArgs.FromLocation.ParagrahUnitId;
                    ISegment segmentSource = null, segmentTarget = null;

                    // GetSegment needs both ids, so if either is missing the plug-in receives null
                    // source and target segments.
                    if (paragraphId != null && segmentId != null)
                    {
                        segmentSource = (ISegment)bilingualDocument.Source.GetSegment(paragraphId.Value, segmentId.Value).Segment.Clone();
                        segmentTarget = (ISegment)bilingualDocument.Target.GetSegment(paragraphId.Value, segmentId.Value).Segment.Clone();
                    }
                    return plugIn.CreateMessageControl(messageControlContainer, messageEventArgs, bilingualDocument, segmentSource, segmentTarget);
                }
            }

            // Null means no plug-in handles this message.
            return null;
        }

        private IEnumerable<IMessageControlPlugIn> GetMessageControlPlugIns()
        {
            var registry = new ObjectRegistry<MessageControlPlugInAttribute, IMessageControlPlugIn>(Desktop.Platform.PluginManagement.StudioPluginManager.PluginRegistry);
            return registry.CreateObjects();
        }
    }
}
