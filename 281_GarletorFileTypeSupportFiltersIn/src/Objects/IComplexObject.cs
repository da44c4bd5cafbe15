using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Writer;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects
{
	/// <summary>
	/// A container such as a story, table or note. It holds paragraphs and nested containers, and
	/// it carries metadata through IMetaDataContainer.
	/// </summary>
	public interface IComplexObject : IMetaDataContainer
	{
		/// <summary>
		/// Native identifier of the object, and the value that ObjectStartTag and ObjectEndTag
		/// receive as objectId.
		/// </summary>
		string Id { get; set; }
		string STof { get; set; }
		string Header { get; set; }
		/// <summary>
		/// Name of the objecr
		/// </summary>
		string Name { get; } 
		/// <summary>
		/// Parent object
		/// </summary>
		IComplexObject Parent { get; set; }
		/// <summary>
		/// List of all paragraphs contained by this object
		/// </summary>
		IList<IParagraph> Paragraphs { get; set; }
		/// <summary>
		/// List of all child objects (i.e. Table in the story)
		/// </summary>
		IList<IComplexObject> ComplexObjects { get; set; }
		/// <summary>
		/// Total object count - taking into account this object + all child objects
		/// </summary>
		int TotalObjectCount { get; }
		/// <summary>
		/// Flag if this object is not empty
		/// </summary>
		bool IsEmpty { get; }
		/// <summary>
		/// String containing all tag related information 
		/// </summary>
		string TagContent { get; }
		/// <summary>
		/// String that should be displayed in translator editor
		/// </summary>
		string DisplayText { get; }
		/// <summary>
		/// Flag is we should skip extracting paragraph content (no segmentation, render)
		/// </summary>
		bool SkipParagraphContext { get; }
		/// <summary>
		/// Method tha add paragraph to the current object
		/// </summary>
		/// <param name="paragraph">The paragraph</param>
		void AddParagraph(IParagraph paragraph);
		/// <summary>
		/// Method tha add child object to the current object
		/// </summary>
		/// <param name="complexObject">The child object</param>
		void AddObject(IComplexObject complexObject);
		/// <summary>
		/// Method returning the context info for the current object
		/// </summary>
		/// <param name="propertiesFactory">Native properties factory provided by the platform</param>
		/// <returns>The context info</returns>
		IContextInfo GetContextInfo(IPropertiesFactory propertiesFactory);
		/// <summary>
		/// Method that sets custom context info..
		/// </summary>
		/// <param name="context">The context info</param>
		void SetCustomContextInfo(IContextInfo context);
		/// <summary>
		/// Method returning the structure info
		/// </summary>
		/// <param name="propertiesFactory">Native properties factory provided by the platform</param>
		/// <returns>The structure info</returns>
		IStructureInfo GetStructureInfo(IPropertiesFactory propertiesFactory);
		/// <summary>
		/// Method determining if reference is pointing to this object
		/// </summary>
		/// <param name="reference">The reference</param>
		/// <returns>True if reference is located in this object tree</returns>
		bool IsReferencedBy(Reference reference);
		/// <summary>
		/// Method that outputs object content from the parser object
		/// </summary>
		/// <param name="parser">The parser object</param>
		void Output(IInxParser parser);
		/// <summary>
		/// Method that outputs object content from the writer object
		/// </summary>
		/// <param name="writer">The writer object</param>
		void Output(IInxWriter writer);
		/// <summary>
		/// Method that outputs reference content from the parser. 
		/// This method should only output paragraphs referenced by this reference.
		/// </summary>
		/// <param name="parser">The parser object</param>
		/// <param name="reference">The reference</param>
		void OutputReference(IInxParser parser, Reference reference);
		/// <summary>
		/// Method that adjusts the structure based on all individual paragraphs content.
		/// (For example, paragraph run simplification)
		/// </summary>
		void Update();
		/// <summary>
		/// Copies this object's metadata into another container, so it is kept across extract and
		/// write.
		/// </summary>
		void CopyMetaDataTo(IMetaDataContainer metadataContainer);
		/// <summary>
		/// Takes metadata from another container. This is the reverse direction of CopyMetaDataTo.
		/// </summary>
		void CopyMetaDataFrom(IMetaDataContainer metadataContainer);
	}
}
