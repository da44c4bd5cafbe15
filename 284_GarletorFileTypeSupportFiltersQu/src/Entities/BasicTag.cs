using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress.Entities
{
	/// <summary>
	/// One piece of a paragraph of XPress Tags as the parser found it, text or a tag, kept as it is in
	/// the file; each kind says how it goes into the translatable content.
	/// </summary>
	public abstract class BasicTag
	{
		/// <summary>
		/// The longest text a tag is shown with; longer tags are cut with an ellipsis.
		/// </summary>
		private const int MaxDisplayTextLength = 24;

		protected BasicTag(string text)
		{
			TagContent = text;
		}

		/// <summary>
		/// The text or tag as it is in the file.
		/// </summary>
		public string TagContent { get; private set; }

		/// <summary>
		/// Whether the piece belongs to a paragraph's content; a style definition stands outside it.
		/// </summary>
		public virtual bool IsContentTag
		{
			get
			{
				return true;
			}
		}

		public abstract void Parse(INativeExtractionContentHandler output, IPropertiesFactory propertiesFactory);

		/// <summary>
		/// The tag without its angle brackets, cut to a length the editor shows well: "&lt;f\"Arial\"&gt;"
		/// gives "f\"Arial\"".
		/// </summary>
		protected static string ShortenDisplayText(string tagContent)
		{
			string text = tagContent;
			if (text.Length > 1 && text[0] == '<' && text[text.Length - 1] == '>')
			{
				text = text.Substring(1, text.Length - 2);
			}

			return text.Length > MaxDisplayTextLength ? text.Substring(0, MaxDisplayTextLength - 3) + "..." : text;
		}

		/// <summary>
		/// A tag that begins with tagStart and carries text after its head: the head, up to and including
		/// the first headEnd in it, goes out as a placeholder and what follows as translatable
		/// text. A tag of any other form goes out as one placeholder.
		/// </summary>
		protected void SplitOutputTagByText(string headEnd, string tagStart, INativeExtractionContentHandler output, IPropertiesFactory propertiesFactory)
		{
			int headEndIndex = TagContent.StartsWith(tagStart, System.StringComparison.Ordinal)
				? TagContent.IndexOf(headEnd, System.StringComparison.Ordinal)
				: -1;
			string head = headEndIndex < 0 ? TagContent : TagContent.Substring(0, headEndIndex + headEnd.Length);

			IPlaceholderTagProperties headProperties = propertiesFactory.CreatePlaceholderTagProperties(head);
			headProperties.DisplayText = ShortenDisplayText(head);
			output.InlinePlaceholderTag(headProperties);

			if (head.Length < TagContent.Length)
			{
				output.Text(propertiesFactory.CreateTextProperties(TagContent.Substring(head.Length)));
			}
		}
	}
}
