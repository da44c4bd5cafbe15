/*
 * Shared holder for the math container being parsed, set at its start tag and cleared at its end.
 */
#region Using Directives
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
#endregion

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Math
{
	internal class MathParsingContext
	{
		public MathContainer MathContainerInProgress { get; set; }
	}
}
