using System.Collections.Generic;
using System.Xml;

using Garletor.FileTypeSupport.Filters.Ttx.Entities;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ttx.Parser.TuProcessor
{
    /// <summary>
    /// Implements common properties for tu node elements
    /// </summary>
    internal class TuNodeElementAbstract : ITuNodeElement
    {
        /// <summary>
        /// Settings provided to the parser
        /// </summary>
        public ParserContext Context { get; set; }

        private INodeProcessor _processor;

        /// <summary>
        /// Default formatting used for text
        /// </summary>
        public IFormattingGroup LastFormattingUsedForText { get; protected set; }

        /// <summary>
        /// Flag marking whether this element belomgs to the target.
        /// </summary>
        public bool IsTarget { get; set; }

        /// <summary>
        /// Settings provided to the parser
        /// </summary>
        public ParserSettings Settings { get; set; }


        /// <summary>
        /// Factory class used to create various data points in the bilingual output document
        /// </summary>
        public IDocumentItemFactory DocumentItemFactory { get; set; }

        /// <summary>
        /// Factory class used to create properties for various types of document items
        /// </summary>
        public IPropertiesFactory PropertiesFactory { get; set; }

        /// <summary>
        /// Returns the character count of the added item's text, or 0 when the processor yields no
        /// data, in which case nodeText stays empty and nothing is added.
        /// </summary>
        public virtual int Process(XmlReader reader, out string nodeText, ICollection<IAbstractMarkupData> activeContainer)
        {
            nodeText = string.Empty;
            // A new processor is created on every call, so no state carries over from a previous
            // element.
            _processor = InitializeProcessor(new AbstractNodeProcessor());
            IAbstractMarkupData data = _processor.GetNodeData(reader);
            if (data != null)
            {
                nodeText = data.ToString();
                activeContainer.Add(data);
            }
            // Called whether or not data was produced, so the reader still moves past this
            // element.
            AdvanceReader(_processor, reader);

            return data == null ? 0 : data.ToString().Length;
        }

        /// <summary>
        /// Reads one node only when the processor has not already moved onto the next node; a null
        /// processor leaves the reader where it is.
        /// </summary>
        public void AdvanceReader(INodeProcessor processor, XmlReader reader)
        {
            if ((processor != null) && (!processor.IsNextNodeRead))
            {
                reader.Read();
            }

        }

        /// <summary>
        /// Copies the element's factories, settings and context onto the processor so it writes
        /// into the same output document.
        /// </summary>
        protected INodeProcessor InitializeProcessor(INodeProcessor processor)
        {
            processor.DocumentItemFactory = DocumentItemFactory;
            processor.PropertiesFactory = PropertiesFactory;
            processor.Settings = Settings;
            processor.Context = Context;

            return processor;
        }
    }
}
