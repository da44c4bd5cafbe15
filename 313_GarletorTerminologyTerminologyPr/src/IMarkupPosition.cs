/*
 * A span within a text, given as a start offset and a length.
 */
namespace Garletor.Terminology.TerminologyProvider.Core 
{ 
	public interface IMarkupPosition 
	{ 
		int Start { get; }  
		int Length { get; } 
	}
}
