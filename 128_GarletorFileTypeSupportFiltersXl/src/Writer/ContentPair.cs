namespace Garletor.FileTypeSupport.Filters.Xliff2.Writer
{
	/// <summary>
	/// A piece of a paragraph unit the writer makes one unit resource of: a segment pair, or the
	/// content between segments.
	/// </summary>
	internal abstract class ContentPair
	{
	}
}
