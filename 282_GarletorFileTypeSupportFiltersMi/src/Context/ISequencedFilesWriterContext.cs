namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context
{
	using System.Collections.Generic;
	using FileTypeSupport.Framework.BilingualApi;
	using Writer.FileWriters;

	/// <summary>
	/// Implementations of this interface have the knowledge on which word file is
	/// currently beeing processed by the IDispatcher.
	/// </summary>
	public interface ISequencedFilesWriterContext :
		IWriterContext
	{
		/// <summary>
		/// Gets the paragraph list.
		/// </summary>
		IEnumerable<IParagraphUnit> Paragraphs { get; }

		/// <summary>
		/// Gets the file that is currently beeing processed.
		/// </summary>
		string CurrentProcessedFile { get; }

		/// <summary>
		/// Sets the file that is currently beeing processed.
		/// </summary>
		void SetCurrentProcessedFile(string file);

        /// <summary>
        /// Set the curremtly processed paragraph.
        /// </summary>
        /// <param name="paragraph"> The paragraph to set.</param>
	    void SetCurrentProcessedParagraph(IParagraphUnit paragraph);
	}
}
