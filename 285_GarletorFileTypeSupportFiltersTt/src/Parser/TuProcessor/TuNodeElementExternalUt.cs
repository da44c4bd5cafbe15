/*
 * Converts a structure ut element found inside a segment into an inline placeholder and records a
 * warning about it. Process reads the element through a fresh UtNodeProcessor and hands that
 * processor to the owning TuNodeProcessor, which places the placeholder. It then moves the reader
 * on and returns 0.
 */
using System.Collections.Generic;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Ttx.Common;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Ttx.Parser.TuProcessor
{
    /// <summary>
    /// Child tags that are inside of the segment so they need to be read in as tags
    /// </summary>
    internal class TuNodeElementExternalUt : TuNodeElementAbstract
    {
        private INodeProcessor _processor;
        private readonly TuNodeProcessor _tuNodeProcessor;

        public TuNodeElementExternalUt(TuNodeProcessor tuNodeProcessor)
        {
            _tuNodeProcessor = tuNodeProcessor;
        }

        public override int Process(XmlReader reader, out string nodeText, ICollection<IAbstractMarkupData> activeContainer)
        {
            _processor = InitializeProcessor(new UtNodeProcessor());

            nodeText = string.Empty;
            _processor.GetNodeData(reader);
            // The cast cannot fail because the processor was created as a UtNodeProcessor a few
            // lines above.
            var utNodeProcessor = (UtNodeProcessor)_processor;

            if (utNodeProcessor.UtTag != null)
            {
                nodeText = utNodeProcessor.UtTag.TagText;
                nodeText = nodeText.GetXmlNodeContent();
            }

            AddUtNodeToActiveContainer(utNodeProcessor, IsTarget);
            AdvanceReader(_processor, reader);

            // The warning set is created on first use, and as a HashSet it keeps a repeated
            // identical message only once.
            if (_tuNodeProcessor.WarningMessages == null)
            {
                _tuNodeProcessor.WarningMessages = new HashSet<string>();
            }
            var warningMessage = string.Format("Structure tag \"{0}\" found inside segment {1}. Converted to inline tag.", nodeText, _tuNodeProcessor.CurrentSegmentId);
            _tuNodeProcessor.WarningMessages.Add(warningMessage);

            // Zero means the tag adds no characters to the segment's text length.
            return 0;
        }

        private void AddUtNodeToActiveContainer(UtNodeProcessor processor, bool isTarget)
        {
            _tuNodeProcessor.AddPlaceholderToActiveContainer(processor, isTarget);
        }
    }
}
