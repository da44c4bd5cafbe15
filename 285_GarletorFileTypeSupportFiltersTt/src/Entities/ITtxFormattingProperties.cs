/*
 * Declares a holder of one IFormattingGroup, with methods to add or remove df nodes and to read or
 * set stored df formatting text.
 */
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Ttx.Entities
{
	public interface ITtxFormattingProperties
	{
		IFormattingGroup FormattingGroup { get; }

		void AddDfNode (XmlParsedNode dfNode, string whitespaces, bool dfIsNotIgnored);

		void RemoveLastAddedDfNode (string whitespaces);

		string ConsumeLastDfFormattingText ();

		void SetLastDfFormattingText (string dfFormatting);
	}
}
