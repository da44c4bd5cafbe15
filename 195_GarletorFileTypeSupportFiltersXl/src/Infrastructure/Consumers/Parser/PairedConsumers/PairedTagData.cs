/*
 * Holds one start/end tag pair while it is parsed: both nodes, their attributes and ids, and the
 * text collected between them.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser.PairedConsumers
{
	internal class PairedTagData
	{
		public string TagName { get; set; }

		public XmlNodeParsed StartTag { get; set; }
		public XmlNodeParsed EndTag { get; set; }

		public Dictionary<string, string> StartAttributes { get; set; }
		public Dictionary<string, string> EndAttributes { get; set; }

		public string StartId { get; set; }
		public StringBuilder InlineText { get; set; }
		public string EndId { get; set; }
		public int FirstTagPosition { get; set; }
		public bool ClosesPotentialPairTag { get; set; }

		public PairedTagData()
		{
			// -1 means no position has been recorded yet.
			FirstTagPosition = -1;
			// Collections start empty so that consumers can append without checking for null.
			InlineText = new StringBuilder();
			StartAttributes = new Dictionary<string, string>();
			EndAttributes = new Dictionary<string, string>();
		}
	}
}
