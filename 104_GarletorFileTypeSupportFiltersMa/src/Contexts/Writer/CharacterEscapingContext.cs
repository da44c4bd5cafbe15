using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Writer.CharacterEscaping;

namespace Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer
{
	/// <summary>
	/// What the escape handlers share while one text is escaped: the escape decisions in the order they were made,
	/// and the state kept per character, line and segment.
	/// </summary>
	internal class CharacterEscapingContext
	{
		public Queue<CharacterEscapingState> States { get; } = new Queue<CharacterEscapingState>();

		public CharacterSpecificProperties CharacterSpecific { get; } = new CharacterSpecificProperties();

		public LineSpecificProperties LineSpecific { get; } = new LineSpecificProperties();

		public SegmentSpecific SegmentSpecific { get; } = new SegmentSpecific();

		/// <summary>
		/// The text being escaped starts its paragraph, where Markdown reads block markers such as "#" or "-".
		/// </summary>
		public bool TextIsFirstMarkupDataInSegment { get; set; }

		public int TextLength { get; set; }
	}
}
