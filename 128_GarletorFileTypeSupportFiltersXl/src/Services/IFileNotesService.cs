using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
	/// <summary>
	/// Xliff2 file notes service
	/// </summary>
	internal interface IFileNotesService
	{
		/// <summary>
		/// Initialize notes
		/// </summary>
		void InitializeComments();

		/// <summary>
		/// Add a note to the current active file
		/// </summary>
		/// <param name="comment">comment to be added</param>
		void AddComment(IComment comment);
	}
}
