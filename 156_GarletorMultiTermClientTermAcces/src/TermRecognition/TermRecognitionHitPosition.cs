/*
 * Pairs a start value with a length, set by the constructor and changeable afterwards through
 * public setters.
 */
namespace Garletor.MultiTerm.Client.TermAccess.TermRecognition
{
	public class TermRecognitionHitPosition
	{
		public int Start { get; set; }
		public int Length { get; set; }

		public TermRecognitionHitPosition(int start, int length)
		{
			Start = start;
			Length = length;
		}
	}
}
