using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Writer;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects
{
	/// <summary>
	/// A run of elements that share formatting. Enumerating the part yields its elements in order.
	/// </summary>
	public interface IParagraphPart : IEnumerable<SimpleObject>, IMetaDataContainer
	{
		/// <summary>
		/// Tag pair that describes this part's formatting in the editor.
		/// </summary>
		TagPairDescription FormattingDescription { get; set; }
		/// <summary>
		/// Back-reference to the containing paragraph.
		/// </summary>
		IParagraph Parent { get; set; }
		IList<SimpleObject> Elements { get; }
		/// <summary>
		/// Conditions applied to this run. Starts and ends are tracked separately so they can be
		/// emitted around the run.
		/// </summary>
		IList<string> AppliedConditionStarts { get; }
		IList<string> AppliedConditionEnds { get; }
		/// <summary>
		/// Part level formatting. When it is set, it always overrides Paragraph level formatting
		/// </summary>
		string CharacterStyle { get; }
		/// <summary>
		/// Method to add any simple object to this part
		/// </summary>
		/// <param name="element">The element</param>
		void AddElement(SimpleObject element);
		/// <summary>
		/// Method to insert any simple object to this part at the specific index
		/// </summary>
		/// <param name="index">The index</param>
		/// <param name="element">The element</param>
		void InsertElement(int index, SimpleObject element);
		/// <summary>
		/// Method that adjusts the structure to facilitate context menu operations
		/// </summary>
		void Update();
		/// <summary>
		/// Method to output paragraph part when parsing
		/// </summary>
		/// <param name="parser">The parser</param>
		void Output(IInxParser parser);
		/// <summary>
		/// Method to output paragraph part when writing
		/// </summary>
		/// <param name="writer">The writer</param>
		void Output(IInxWriter writer);
		/// <summary>
		/// Method determining if this paragraph part should be written with content prefix
		/// </summary>
		/// <returns>True if content prefix is needed</returns>
		bool IsContentPrefixNeeded();
		/// <summary>
		/// Strips formatting that already comes from the paragraph's common formatting or common
		/// character style, so it is not repeated on every run.
		/// </summary>
		void RemoveCommonFormatting(IFormattingGroup commonFormatting, StyleManager styleManager, string commonCharacterStyle);
	}
}
