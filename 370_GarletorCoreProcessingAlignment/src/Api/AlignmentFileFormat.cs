namespace Garletor.Core.Processing.Alignment.Api
{
	/// <summary>
	/// The kinds of file an alignment is kept in: an alignment file of two documents (format version 3) or a retrofit
	/// file of a bilingual file and its reviewed target document.
	/// </summary>
	public enum AlignmentFileFormat
	{
		GarletorAlign3,
		Retrofit
	}
}
