/*
 * Handles df elements read from a TTX XmlReader. A start tag is recorded in the formatting context
 * after peeking past any whitespace to see whether a ut element follows. An end tag removes the
 * most recently added df node.
 */
using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Ttx.Comments;
using Garletor.FileTypeSupport.Filters.Ttx.Entities;

namespace Garletor.FileTypeSupport.Filters.Ttx.Parser
{
	public class DfNodeProcessor : AbstractNodeProcessor
	{
		public static bool CanProcess(XmlReader reader)
		{
			return reader.Name.Equals("df");
		}

		public override int Process(XmlReader reader)
		{
			int result = 0;
			IsNextNodeRead = false;

			string whitespaces = string.Empty;
			switch (reader.NodeType)
			{
				case XmlNodeType.Element:
					var xmlParsedNode = new XmlParsedNode(reader);
					bool isUt = DfIsFollowedByUt(reader, out whitespaces);
					Context.TtxFormatting.AddDfNode(xmlParsedNode, whitespaces, isUt);
					result = xmlParsedNode.ToString().Length;
					break;
				case XmlNodeType.EndElement:
					Context.TtxFormatting.RemoveLastAddedDfNode(string.Empty);
					// This is the length of the end tag text, for example 2 + 3 = 5 for the
					// characters of "</df>".
					result = reader.Name.Length + 3;
					break;
			}

			ProcessComments(whitespaces);
			return result;
		}

		private void ProcessComments(string whitespaces)
		{
			if (String.IsNullOrEmpty(whitespaces))
			{
				return;
			}

			Context.Comments.ProcessComments(whitespaces, EContext.Neutral);
			Context.PeekedWhitespace.Append(whitespaces);
		}

		private bool DfIsFollowedByUt(XmlReader reader, out string whitespaces)
		{
			whitespaces = string.Empty;
			try
			{
				reader.Read();
				while (reader.NodeType == XmlNodeType.Whitespace)
				{
					whitespaces += reader.Value;
					reader.Read();
				}

				// Tells the caller that the reader has already moved past the df start tag and its
				// whitespace to the next node.
				IsNextNodeRead = true;
				return reader.NodeType == XmlNodeType.Element && reader.Name == "ut";
			}
			catch (Exception)
			{
				reader.Close();
				throw;
			}
		}
	}
}
