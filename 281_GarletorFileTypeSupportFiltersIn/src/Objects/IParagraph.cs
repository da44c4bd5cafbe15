using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Writer;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects
{
	/// <summary>
	/// One paragraph inside a complex object. It holds parts, each with its own formatting.
	/// </summary>
	public interface IParagraph : IMetaDataContainer
	{
		/// <summary>
		/// Back-reference to the containing object. It must be set consistently with the Paragraphs
		/// list of the parent.
		/// </summary>
		IComplexObject Parent { get; set; }
		/// <summary>
		/// Paragraph level formatting group (used only for extract)
		/// </summary>
		IFormattingGroup Formatting { get; set; }
		/// <summary>
		/// Common paragraph formatting (including paragraph style)
		/// </summary>
		IFormattingGroup CommonFormatting { get; set; }
		/// <summary>
		/// List of all paragraph parts (including filters for rendering capabilities)
		/// </summary>
		IList<IParagraphPart> ParagraphParts { get; set; }
		/// <summary>
		/// Flags if paragraph is part of the list e.g. A bulleted or numbered list
		/// </summary>
		bool IsListItem { get; set; }
		/// <summary>
		/// Method that run paragraph level operation once the structure is created (px. Paragraph run simplification)
		/// </summary>
		void Update();
		/// <summary>
		/// Method that sets referenced object for this paragraph
		/// </summary>
		/// <param name="referencedObject">The referenced object</param>
		void AddReferencedObject(IComplexObject referencedObject);
		/// <summary>
		/// Method that outputs this paragraph when parsing. Paragraph might produce multiple outputs if it is referenced.
		/// </summary>
		/// <param name="parser">The paraser</param>
		/// <returns>The list of all referenced object for this paragraph</returns>
		IList<IComplexObject> Output(IInxParser parser);
		/// <summary>
		/// Method that outputs this paragraph when writing
		/// </summary>
		/// <param name="writer">The writer</param>
		void Output(IInxWriter writer);
	}
}
