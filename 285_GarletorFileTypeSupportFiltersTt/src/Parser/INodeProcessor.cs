/*
 * Declares a node processor that is given factories, settings and a parser context, processes
 * nodes from an XmlReader, and returns markup data for a node.
 */
using System.Collections.Generic;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Ttx.Entities;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ttx.Parser
{
	public interface INodeProcessor
	{
		IPropertiesFactory PropertiesFactory { get; set; }

		IDocumentItemFactory DocumentItemFactory { get; set; }

		ParserSettings Settings { get; set; }

		ParserContext Context { get; set; }

		bool IsNextNodeRead { get; }

        /// <summary>
        /// Being a HashSet, it stores any identical warning text only once.
        /// </summary>
        HashSet<string> WarningMessages { get; set; }

		int Process (XmlReader reader);

		IAbstractMarkupData GetNodeData (XmlReader reader);
	}
}
