using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	/// <summary>
	/// The translated embedded content the writer got for the structure paragraph units that mark
	/// where embedded content came from.
	/// </summary>
	public class TranslatedEmbeddedContentContext
	{
		private readonly Dictionary<NodeParagraphUnit, string> _translatedContent = new Dictionary<NodeParagraphUnit, string>();

		public void Add(NodeParagraphUnit marker, string translatedContent)
		{
			_translatedContent[marker] = translatedContent;
		}

		public bool TryGetTranslatedContent(NodeParagraphUnit marker, out string translatedContent)
		{
			return _translatedContent.TryGetValue(marker, out translatedContent);
		}
	}
}
