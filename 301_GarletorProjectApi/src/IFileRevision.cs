using System;


namespace Garletor.ProjectApi
{
	/// <summary>
	/// represents a revision of a project file
	/// </summary>
	public interface IFileRevision
	{
		/// <summary>
		/// gets the language file associated to this revision
		/// </summary>
		ILanguageFile CurrentFile { get; }
		/// <summary>
		/// gets the revision number for this revision
		/// </summary>
		int RevisionNumber { get; }
		/// <summary>
		/// gets the id of the revision (there may be several revisions with the same revision id)
		/// </summary>
		Guid Guid { get; }
		/// <summary>
		/// gets the size of the file
		/// </summary>
		Int64 Size { get; }
		/// <summary>
		/// gets or sets the date and time when the revision was created
		/// </summary>
		DateTime Date { get; set; }
		/// <summary>
		/// gets or sets the last modification time for the file contained in the revision
		/// </summary>
		DateTime LastModified { get; set; }
		/// <summary>
		/// gets the name of the original file (file name only, the complete path is not 
		/// returned)
		/// </summary>
		string Filename { get; }
		/// <summary>
		/// gets or sets the user that hass created the revision.
		/// </summary>
		IUser CreatedBy { get; set; }
		/// <summary>
		/// gets or sets a comment for the revision
		/// </summary>
		String Comment { get; set; }
		/// <summary>
		/// gets or sets a local file path
		/// </summary>
		string LocalFilePath { get; set; }
		/// <summary>
		/// gets if this revision is bilingual
		/// </summary>
		bool IsBilingual { get; }

        /// <summary>
        /// downloads this revision into the provided folder and returns the full path of the downloaded file.
        /// </summary>
        /// <param name="downloadRootFolder">root-level download folder</param>
        /// <returns>downloaded file full path</returns>
        String Download(String downloadRootFolder);
	}
}
