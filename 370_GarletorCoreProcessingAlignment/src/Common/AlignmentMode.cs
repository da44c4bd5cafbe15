namespace Garletor.Core.Processing.Alignment.Common
{
	/// <summary>
	/// How documents are aligned: the aligner pairs all their segments itself.
	/// </summary>
	public enum AlignmentMode
	{
		AutomaticAlignment
	}
}
