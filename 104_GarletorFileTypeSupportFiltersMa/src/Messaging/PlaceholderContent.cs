/*
 * Holds a placeholder's tag content, display text and index, all set once in the constructor.
 */
namespace Garletor.FileTypeSupport.Filters.Markdown.Messaging
{
	internal class PlaceholderContent
	{
		public PlaceholderContent(string tagContent, string displayText, int index)
		{
			TagContent = tagContent;
			DisplayText = displayText;
			Index = index;
		}

		public string DisplayText { get; }

		public int Index { get; }

		public string TagContent { get; }
	}
}
