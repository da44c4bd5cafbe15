namespace Garletor.FileTypeSupport.Filters.Inx.Directories
{
	/// <summary>
	/// The start of the structure tags the parser writes for objects (the object's class name), as the
	/// writer finds them again: start tags without their closing bracket, end tags whole.
	/// </summary>
	public static class FilterTags
	{
		public const string StoryStart = "<Story";

		public const string IndexTopicStart = "<IndexTopic";

		public const string IndexTopicEnd = "</IndexTopic>";

		public const string ButtonHyperlinkStart = "<ButtonHyperlink";
	}
}
