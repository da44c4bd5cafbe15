using System.Linq;
using System;
using System.IO;

using Garletor.ProjectApi.Implementation.Xml;

namespace Garletor.ProjectApi.Implementation
{
	/// <summary>
	/// Implementation of project file interface
	/// </summary>
	public class ProjectFile : AbstractProjectItem, IProjectFile
	{
		private Implementation.Xml.ProjectFile _xmlProjectFile;
		private Implementation.Xml.LanguageFile _xmlLanguageFile;

		/// <summary>
		/// Create new project file
		/// </summary>
		/// <param name="project">Project to which the project file belongs</param>
		/// <param name="xmlProjectFile">Associated xml value object for the Project file</param>
		/// <param name="xmlLanguageFile">Associated xml value object for the Language file</param>
		public ProjectFile(Project project, Implementation.Xml.ProjectFile xmlProjectFile, Implementation.Xml.LanguageFile xmlLanguageFile) : base(project)
		{
			_xmlProjectFile = xmlProjectFile;
			_xmlLanguageFile = xmlLanguageFile;
		}

		#region Override base class

		/// <summary>
		/// Is identical to LanguageFile.Guid. Identifies the file uniquely in the Project.
		/// It does not change when a new version of the file is imported.
		/// </summary>
		public Guid Guid	{ get { return XmlLanguageFile.Guid; } }
		/// <summary>
		/// Project-relative path of the file.
		/// </summary>
		public string FilenameInProject { get { return _xmlProjectFile.Path + _xmlProjectFile.Name; } }
		/// <summary>
		/// This file's file name.
		/// </summary>
		public string Filename { get { return _xmlProjectFile.Name; } }
		/// <summary>
		/// Project-relative folder path of the file (without filename).
		/// </summary>
		public string PathInProject { get { return _xmlProjectFile.Path; } }
		/// <summary>
		/// The name of this file's filetype. Either one of system default filetypes or a custom filetype.
		/// </summary>
		public string FileTypeName 
		{
			get { return _xmlProjectFile.Type; }
			set { _xmlProjectFile.Type = value; }
		}

		#endregion

		/// <summary>
		/// The latest time when a new version of this file was imported.
		/// </summary>
		public DateTime LastChanged { get { return LatestXmlFileVersion.CreatedAt.ToLocalTime(); } }

		/// <summary>
		/// Size of the file in bytes.
		/// </summary>
		public long Size { get { return LatestXmlFileVersion.Size; } }

		/// <summary>
		/// The time stamp of the return package file from which the file in the return file version was
		/// created.
		/// </summary>
		public DateTime LastReturnPackageFileTimeStamp 
		{ 
			get
			{
				// When the timestamp was never set in the XML, DateTime.MinValue signals "no
				// return package" to callers instead of a meaningless default.
				if (!XmlLanguageFile.LastReturnPackageFileTimeStampSpecified)
				{
					return DateTime.MinValue;
				}

				return XmlLanguageFile.LastReturnPackageFileTimeStamp.ToLocalTime(); 
			}
		}

		/// <summary>
		/// Contains the data of the project package creation that contains this file; retrieved from LanguageFile.CurrentProjectPackageGuid
		/// </summary>
// ReSharper disable InconsistentNaming
		public IProjectPackageCreation CurrentProjectPackage
// ReSharper restore InconsistentNaming
		{
			get
			{
				// An empty Guid means no package currently holds the file, so the lookup is
				// skipped.
				if (XmlLanguageFile.CurrentProjectPackageGuid == Guid.Empty)
				{
					return null;
				}

				// Linear search over all package creations of the project; a Guid with no matching
				// entry also yields null, the same as Guid.Empty.
				foreach (Implementation.Xml.ProjectPackageCreation xmlProjectPackageCreation in
					ProjectImpl.XmlPackageOperations.ProjectPackageCreationOperations)
				{
					if (xmlProjectPackageCreation.Guid == XmlLanguageFile.CurrentProjectPackageGuid)
					{
						// A new wrapper object is created on every read, so callers should not
						// compare results by reference.
						return Factory.CreateProjectPackageCreation(ProjectImpl, xmlProjectPackageCreation);
					}
				}

				return null;
			}
		}

		/// <summary>
		/// Contains the Guids of project package creations of the file; retrieved by getting LanguageFile.ProjectPackageCreationOperations[x].Guid
		/// Ordered by LanguageFile.ProjectPackageCreationOperations[x].CreatedAt in descending order. So the first has the intex [0].
		/// </summary>
		public IProjectPackageCreation[] ProjectPackageCreationOperations
		{
			get { return ProjectImpl.GetProjectPackageCreationOperations(XmlLanguageFile.Guid); }
		}

		/// <summary>
		/// Contains the Guids of project package imports of the file; retrieved by getting LanguageFile.ProjectPackageImportOperations[x].Guid;
		/// Ordered by LanguageFile.ProjectPackageImportOperations[x].CreatedAt in descending order. So the first has the intex [0].
		/// This property is also called Import Log.
		/// </summary>
		public IProjectPackageImport[] ProjectPackageImportOperations
		{
			get { return ProjectImpl.GetProjectPackageImportOperations(XmlLanguageFile.Guid); }
		}

		/// <summary>
		/// Contains the Guids of project package creations of the file; retrieved by getting LanguageFile.ReturnPackageCreationOperations[x].Guid
		/// Ordered by LanguageFile.ReturnPackageCreationOperations[x].CreatedAt in descending order. So the first has the intex [0].
		/// </summary>
		public IReturnPackageCreation[] ReturnPackageCreationOperations
		{
			get { return ProjectImpl.GetReturnPackageCreationOperations(XmlLanguageFile.Guid); }
		}

		/// <summary>
		/// Contains the Guids of project package imports of the file; retrieved by getting LanguageFile.ReturnPackageImportOperations[x].Guid;
		/// Ordered by LanguageFile.ReturnPackageImportOperations[x].CreatedAt in descending order. So the first has the intex [0].
		/// </summary>
		public IReturnPackageImport[] ReturnPackageImportOperations
		{
			get { return ProjectImpl.GetReturnPackageImportOperations(XmlLanguageFile.Guid); }
		}

		/// <summary>
		/// Removes the file reference from the project but does not delete the file version from the project directory.
		/// The call to this method also adds a event log item.
		/// If this is the last reference to the actual file version (xml) then the file version is deleted.
		/// </summary>
		public void RemoveFromProject()
		{
			// Only the project file entry is passed; the project decides whether the shared
			// language file and its versions go as well.
			ProjectImpl.RemoveXmlProjectFile(_xmlProjectFile);
		}

		/// <summary>
		/// Local file path of the file in the project directory.
		/// </summary>
		public string LocalFilePath
		{
			get { return LatestFileVersionPath; }
		}

		/// <summary>
		/// Does nothing.
		/// DEPRECATED: Will be removed in the next release.
		/// </summary>
		/// <param name="force">This parameter is ignored.</param>
		public void DownloadLatestVersion(bool force)
		{
			// The called overload has an empty body, so this method has no effect whatever the
			// value of force.
			DownloadFileVersion(LatestXmlFileVersion, force);
		}

		/// <summary>
		/// Copy the file version from the project directory path to the download folder.
		/// </summary>
		/// <param name="downloadRootFolder">download directory.</param>
		/// <returns>Path of the exported file version.</returns>
		public string DownloadLatestVersion(string downloadRootFolder)
		{
			return DownloadFileVersion(LatestXmlFileVersion, downloadRootFolder);
		}

		/// <summary>
		/// Gets a stream for the latest version of the file. The client has to dispose the stream object.
		/// </summary>
		/// <returns>Stream of the latest version.</returns>
		public Stream GetLatestVersionDownloadStream()
		{
			return GetFileVersionDownloadStream(LatestXmlFileVersion);
		}

		/// <summary>
		/// Role of the file in the project. 
		/// </summary>
		public FileRole FileRole
		{
			get { return Implementation.Xml.EnumConvert.ConvertFileRole(XmlProjectFile.Role); }
			set { XmlProjectFile.Role = Implementation.Xml.EnumConvert.ConvertFileRole(value); }
		}

		/// <summary>
		/// Contains the file type information, for determining whether the file content
		/// is parsable or not. 
		/// </summary>
		public IFileTypeInformation FileTypeInformation
		{
			get { return ProjectImpl.GetFileTypeInformation(XmlProjectFile.FileTypeInformationGuid); }
			// The setter casts to the concrete FileTypeInformation, so any other
			// IFileTypeInformation implementation throws InvalidCastException.
			set { XmlProjectFile.FileTypeInformationGuid = ((FileTypeInformation)value).Guid; }
		}

		internal Implementation.Xml.ProjectFile XmlProjectFile
		{
			get { return _xmlProjectFile; }
		}

		internal Implementation.Xml.LanguageFile XmlLanguageFile
		{
			get { return _xmlLanguageFile; }
		}

		internal Implementation.Xml.FileVersion LatestXmlFileVersion
		{
			// The last entry of FileVersions is taken as the latest version, so versions must be
			// appended in import order; an empty list throws ArgumentOutOfRangeException.
			get { return _xmlLanguageFile.FileVersions[_xmlLanguageFile.FileVersions.Count - 1]; }
		}

		internal string LatestFileVersionPath
		{
			get { return GetFileVersionPath(LatestXmlFileVersion); }
		}

		internal string GetFileVersionPath(Implementation.Xml.FileVersion xmlFileVersion)
		{
			// PhysicalPath is relative to the project's local data folder; if it were absolute,
			// Path.Combine would return it unchanged.
			return Path.Combine(Project.LocalDataFolder, xmlFileVersion.PhysicalPath);
		}

		internal string DownloadFileVersion(Implementation.Xml.FileVersion xmlFileVersion, string downloadRootFolder)
		{
			// The project-relative folder is kept under the download root, and the version's own
			// FileName is used rather than the project file name. For example, root "C:\out", Path
			// "docs\" and FileName "a.doc" give "C:\out\docs\a.doc".
			string localFileVersionPath = Path.Combine(Path.Combine(downloadRootFolder, _xmlProjectFile.Path), xmlFileVersion.FileName);
			Util.CopyFile(GetFileVersionPath(xmlFileVersion), localFileVersionPath);
			return localFileVersionPath;
		}

		internal void DownloadFileVersion(Implementation.Xml.FileVersion xmlFileVersion, bool force)
		{
		}

		internal Stream GetFileVersionDownloadStream(Implementation.Xml.FileVersion xmlFileVersion)
		{
			// The caller owns the returned stream and must dispose it.
			return File.OpenRead(GetFileVersionPath(xmlFileVersion));
		}

		internal void SetFileStatus(FileStatus fileStatus)
		{
			// A status is appended to the latest version only, stamped in UTC; earlier versions
			// keep their history.
			LatestXmlFileVersion.AddFileStatus(fileStatus.Guid, DateTime.UtcNow);
		}

		internal void SetFileTypeName(string fileTypeName)
		{
			XmlProjectFile.Type = fileTypeName;
		}

		internal void SetCurrentProjectPackageGuid(Guid guid)
		{
			XmlLanguageFile.CurrentProjectPackageGuid = guid;
		}

		/// <summary>
		/// The files of the project's tasks that are this file, oldest task first.
		/// </summary>
		public ITaskFile[] TaskFileHistory
		{
			get
			{
				return Project.AutomaticTasks.Cast<IScheduledTask>().Concat(Project.ManualTasks)
					.OrderBy(task => task.StartedAt)
					.SelectMany(task => task.Files.Where(file => file.ProjectFileId == Guid))
					.ToArray();
			}
		}
	}
}
