namespace Garletor.Core.Processing.Alignment.Api
{
	/// <summary>
	/// The progress of a reverse alignment (retrofit).
	/// </summary>
	public class ReverseAlignmentProgressEventArgs : AlignmentProgressEventArgs
	{
		public ReverseAlignmentProgressEventArgs(int progress)
			: base(progress)
		{
		}
	}
}
