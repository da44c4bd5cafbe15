/*
 * Two per-line flags, both false when the object is created and again after Reset.
 */
namespace Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer
{
	internal class LineSpecificProperties
	{
		public bool IsPreviousEmptyLine { get; set; }
		public bool IsAfterLineBreak { get; set; }

		public void Reset()
		{
			IsPreviousEmptyLine = false;
			IsAfterLineBreak = false;
		}
	}
}
