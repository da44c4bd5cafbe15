using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Localization.Xliff.OM.Core;
using XliffFile = Localization.Xliff.OM.Core.File;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
	/// <summary>
	/// Context initializer service
	/// </summary>
	internal interface IContextInitializerService
	{
		/// <summary>
		/// Initialize notes context
		/// </summary>
		/// <param name="files">xliff files</param>
		void InitializeNotesContext(IList<XliffFile> files);

		/// <summary>
		/// Initialize all provided contexts
		/// </summary>
		/// <param name="paragraphUnit">paragraph unit</param>
		/// <param name="xliffDocument">xliff document</param>
		void InitializeContexts(IParagraphUnit paragraphUnit, XliffDocument xliffDocument);

		/// <summary>
		/// Remove notes which are not referenced by any unit
		/// </summary>
		void RemoveNoLongerReferencedNotes();
	}
}
