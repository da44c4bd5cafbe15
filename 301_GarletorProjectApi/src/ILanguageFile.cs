using System;
using System.Linq;
using System.IO;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model;
using Garletor.Core.Globalization;


namespace Garletor.ProjectApi
{
	/// <summary>
	/// represents a language file to be integrated into the desktop object model,
	/// if the language file is a source file, it will also have target files. Target
	/// files are clones of the source file for a language direction (source-target).
	/// </summary>
	public interface ILanguageFile : 
		IProjectFile, IObjectWithSettings
	{
		/// <summary>
		/// gets the information about the language of this object
		/// </summary>
		ILanguageDirection LanguageDirection { get; }
		/// <summary>
		/// gets the filename on the server (might be different than the original local name)
		/// </summary>
		String CurrentFilename { get; }
		/// <summary>
		/// gets if this file is a source file
		/// </summary>
		bool IsSource { get; }
		/// <summary>
		/// gets the folder where this file is contained in the project
		/// </summary>
		String FolderInProject { get; }
		/// <summary>
		/// gets the source language for this file (if any)
		/// </summary>
		ILanguageFile SourceLanguageFile { get; }
		/// <summary>
		/// gets the target language files for this file (if any)
		/// </summary>
		ILanguageFile[] TargetLanguageFiles { get; }
		/// <summary>
		/// gets if this translatable file is a source language file that has
		/// target language files as well
		/// </summary>
		bool HasTargetLanguageFiles { get; }
		/// <summary>
		/// uploads a new version of this file on the server. Will create a file with a revision associated.
		/// </summary>
		/// <param name="filePath">the path of the new file</param>
		void UploadNewVersion(String filePath, String comment);
        /// <summary>
        /// Uploads a new version to the server using an arbitrary stream
        /// </summary>
        /// <param name="inputStream">the file to upload</param>
        void UploadNewVersion(Stream inputStream, DateTime lastChangeTimestamp, String comment);
        /// <summary>
        /// Uploads a new version of the file to the server using an arbitrary stream
        /// </summary>
        /// <param name="inputStream">he file to upload</param>
        /// <param name="fileName">the new file name. Might include a different extesion, new file type will be detected automatically. If only some
        /// parameters of the file name need to be changed, pas null. (e.g. just folder)</param>
        void UploadNewVersion(Stream inputStream, String fileName, DateTime lastChangeTimestamp, String comment, bool updateRevisions = true);
		/// <summary>
		/// gets the last saved revision of the file (latest version , uploaded and eventually edited)
		/// </summary>
		IFileRevision LatestRevision { get; }
		/// <summary>
		/// gets the same as LatestRevision.
		/// Retained only for legacy support.
		/// </summary>
		IFileRevision LatestServerRevision { get; }
		/// <summary>
		/// gets the revision of the file that is currently downloaded on the client
		/// </summary>
		IFileRevision CurrentServerRevision { get; }
		/// <summary>
		/// gets all revisions for this file
		/// </summary>
		IFileRevision[] Revisions { get; }
		/// <summary>
		/// rolls back the current file to a desired revision
		/// </summary>
		void RollbackToVersion(IFileRevision fileRevision);
		/// <summary>
		/// Gets or sets the specific target languages related to this file. Will be null if no specific target language has been set.
		/// </summary>
		Language[] SpecificTargetLanguages { get; set; }

        /// <summary>
        /// Gets the languge file info for the local language file. This info is used to check-in the language file to the server.
        /// </summary>
        /// <param name="comment">comment for checkin</param>
        /// <param name="isAutoUpload">true if this is an automatic upload</param>
        /// <returns>LanguageFileInfo instance corresponding to the local language file.</returns>
        LanguageFileInfo CreateLanguageFileInfoForCheckin(String comment, bool isAutoUpload);

        /// <summary>
        /// Update local language file details based on the provided server response.
        /// </summary>
        /// <param name="languageFileInfo">checkin response from the server.</param>
        /// <param name="serverStateSettings">server settings for the local language file.</param>
        /// <param name="isAutoUpload">true if file was automatically uploaded on checkin, false otherwise.</param>
        void UpdateAfterCheckin(LanguageFileInfo languageFileInfo, LanguageFileServerStateSettings serverStateSettings = null, bool isAutoUpload = false);
        
        /// <summary>
        /// Read this alongside the isAutoUpload flag passed to CreateLanguageFileInfoForCheckin and
        /// UpdateAfterCheckin. That flag defaults to false in UpdateAfterCheckin, so a caller that
        /// leaves it out records the check-in as a manual upload.
        /// </summary>
        bool IsLatestVersionAutoUploaded { get; }

        /// <summary>
        /// Get the guid of the language file in the context of the project (i.e. the language file in context of a different
        /// language direction return the same guid)
        /// </summary>
        Guid ProjectFileGuid { get; }

        /// <summary>
        /// Update local language file details after local changes were rolled back on the server.
        /// </summary>
        void UpdateAfterRollBack();
    }
}
