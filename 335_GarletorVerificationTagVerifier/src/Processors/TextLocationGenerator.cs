using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.Verification.TagVerifier.Processors
{
	/// <summary>
	/// The places in the content that a message about one tag points at (before and after the tag, inside a tag
	/// pair, and the space next to it), and the tag's markup for the message text.
	/// </summary>
	internal class TextLocationGenerator
	{
		private readonly IAbstractMarkupData _item;

		public TextLocationGenerator(IAbstractMarkupData item)
		{
			_item = item;
		}

		public TextLocation StartOfItem => AtIndexInParent(_item.IndexInParent);

		public TextLocation EndOfItem => AtIndexInParent(_item.IndexInParent + 1);

		/// <summary>
		/// Inside a tag pair, before its first item.
		/// </summary>
		public TextLocation AfterStartTag => _item is ITagPair tagPair ? Inside(tagPair, 0) : StartOfItem;

		/// <summary>
		/// Inside a tag pair, after its last item.
		/// </summary>
		public TextLocation BeforeEndTag => _item is ITagPair tagPair ? Inside(tagPair, tagPair.Count) : EndOfItem;

		public string StartTagText => (_item as ITagPair)?.StartTagProperties.TagContent;

		public string EndTagText => (_item as ITagPair)?.EndTagProperties.TagContent;

		public string PlaceholderTagText => (_item as IPlaceholderTag)?.Properties.TagContent;

		/// <summary>
		/// Where the space just before the tag starts: in the text before it, else the start of the tag.
		/// </summary>
		public TextLocation GetStartSpaceLocationBeforeTag()
		{
			var text = Sibling(_item.Parent, _item.IndexInParent - 1) as IText;
			return text != null && text.ToString().Length > 0 ? InText(text, text.ToString().Length - 1) : StartOfItem;
		}

		/// <summary>
		/// Where the space just after the tag ends: in the text after it, else the end of the tag.
		/// </summary>
		public TextLocation GetEndSpaceLocationAfterTag()
		{
			var text = Sibling(_item.Parent, _item.IndexInParent + 1) as IText;
			return text != null && text.ToString().Length > 0 ? InText(text, 1) : EndOfItem;
		}

		/// <summary>
		/// Where the space just after a start tag ends: in the tag pair's first text, else just after the start tag.
		/// </summary>
		public TextLocation GetEndSpaceLocationAfterStartTag()
		{
			var text = (_item as ITagPair)?.FirstOrDefault() as IText;
			return text != null && text.ToString().Length > 0 ? InText(text, 1) : AfterStartTag;
		}

		/// <summary>
		/// Where the space just before an end tag starts: in the tag pair's last text, else just before the end tag.
		/// </summary>
		public TextLocation GetStartSpaceLocationBeforeEndTag()
		{
			var text = (_item as ITagPair)?.LastOrDefault() as IText;
			return text != null && text.ToString().Length > 0 ? InText(text, text.ToString().Length - 1) : BeforeEndTag;
		}

		private static IAbstractMarkupData Sibling(IAbstractMarkupDataContainer parent, int index)
		{
			return parent != null && index >= 0 && index < parent.Count ? parent[index] : null;
		}

		private TextLocation AtIndexInParent(int index)
		{
			var location = PathTo(_item);
			if (location.BottomLevel != null)
			{
				location.BottomLevel.Index = index;
			}
			return new TextLocation(location, 0);
		}

		private static TextLocation Inside(ITagPair tagPair, int index)
		{
			var location = PathTo(tagPair);
			location.Levels.Add(new LevelLocation(tagPair, index));
			return new TextLocation(location, 0);
		}

		private static TextLocation InText(IText text, int offset)
		{
			return new TextLocation(PathTo(text), offset);
		}

		/// <summary>
		/// The location of an item from the top of the content it is in (its paragraph, or its segment when the segment
		/// stands alone).
		/// </summary>
		private static Location PathTo(IAbstractMarkupData item)
		{
			return new Location(null, item);
		}
	}
}
