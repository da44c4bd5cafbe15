using Garletor.FileTypeSupport.Framework.NativeApi;
using ISelectNavigable = Localization.Xliff.OM.ISelectNavigable;
using Note = Localization.Xliff.OM.Core.Note;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser
{
	/// <summary>
	/// Select navigation context
	/// </summary>
	internal interface ISelectNavigableContext
	{
		/// <summary>
		/// Initialize document select navigable context
		/// </summary>
		/// <param name="documentSelectNavigable">select navigable belonging to the document scope</param>
		void InitializeDocumentSelectNavigable(ISelectNavigable documentSelectNavigable);

		/// <summary>
		/// Initialize unit select navigable context
		/// </summary>
		/// <param name="unitSelectNavigable">select navigable belonging to the unit scope</param>
		void InitializeUnitSelectNavigable(ISelectNavigable unitSelectNavigable);

		/// <summary>
		/// Get xliff note corresponding to the note reference.
		/// A note reference can belong to an unit element or can use the xliff full path syntax (#{xliff_file_name}#{xliff_element_id})
		/// </summary>
		/// <param name="reference">note reference</param>
		/// <returns>xliff note</returns>
		Note GetNote(string reference);

		/// <summary>
		/// Get text corresponding to a data reference
		/// </summary>
		/// <param name="reference">data reference</param>
		/// <returns>data reference text</returns>
		string GetDataText(string reference);
	}
}
