/*
 * Declares a Tu node element that is given the parser context, settings and factories. It
 * processes a node from an XmlReader and exposes the formatting it last used for text.
 */
using System.Xml;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Ttx.Entities;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Ttx.Parser.TuProcessor {
    internal interface ITuNodeElement {
        ParserContext Context { get; set; }
        IFormattingGroup LastFormattingUsedForText { get; }
        bool IsTarget { get; set; }
        ParserSettings Settings { get; set; }
        IDocumentItemFactory DocumentItemFactory { get; set; }
        IPropertiesFactory PropertiesFactory { get; set; }

        /// <summary>
        /// Returns an int, passes the node's text back through nodeText, and takes the active
        /// markup collection as a parameter.
        /// </summary>
        int Process(XmlReader reader, out string nodeText, ICollection<IAbstractMarkupData> activeContainer);

        void AdvanceReader(INodeProcessor processor, XmlReader reader);
    }
}
