/*
 * Opens a package file, collects its project, language and per-file details into an
 * Xml.PackagePreviewInfo object, and renders that as an HTML preview report in a temporary file.
 * The constructor runs the whole build: GetPackageInformation fills the data or, on any failure,
 * WriteErrorReport renders an error page through the same shared stylesheet and leaves IsValid
 * false. The package stays open so ExtractPackageFile can save files out of it later. Dispose
 * deletes the HTML file and closes the package, after which the report and extract methods throw
 * ObjectDisposedException.
 */
using System;
using System.Xml;
using System.Xml.Xsl;
using System.IO;
using System.Reflection;
using System.Text;

using Garletor.ProjectApi.Implementation.Xml;

namespace Garletor.ProjectApi.Implementation
{
	public class PackagePreviewInfo : IPackagePreviewInfo, IDisposable
	{
		#region Members

		/// <summary>
		/// Compiled stylesheet shared by every instance, built lazily by the Transform property and
		/// used for both normal and error reports.
		/// </summary>
		private static XslCompiledTransform _transform;

		private Application _app;
		private string _packageFilePath;
		private string _previewFilePath;
		/// <summary>
		/// Set only by GetPackageInformation; false means the preview file holds an error page and
		/// the data object is null.
		/// </summary>
		private bool _isValid;
		private Xml.PackagePreviewInfo _xmlPackagePreviewInfo;
		/// <summary>
		/// Kept open after construction so ExtractPackageFile can read from it; closed in Dispose.
		/// </summary>
		private Garletor.Business.PackageApi.IPackage _package;
        private bool _isDisposed;

		#endregion

		#region Internal constructors

		/// <summary>
		/// Builds the report immediately: package read errors become an error page, while
		/// serialization and transform errors propagate out of the constructor.
		/// </summary>
		internal PackagePreviewInfo(Application app, string packageFilePath)
		{
			_app = app;
			_packageFilePath = packageFilePath;

			CreatePackagePreviewReport();
		}

		#endregion

        #region Private properties

        /// <summary>
        /// Loads the stylesheet from the embedded resource on first use and reuses it afterwards;
        /// the resource name must match the embedded file's manifest name.
        /// </summary>
        private static XslCompiledTransform Transform
        {
            get
            {
                if (_transform == null)
                {
                    _transform = new XslCompiledTransform();

                    using (XmlTextReader xmlReader =
                        new XmlTextReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(
                        "Garletor.ProjectApi.Implementation.PackagePreviewInfo.xsl")))
                    {
                        _transform.Load(xmlReader);
                    }
                }
                return _transform;
            }
        }

        #endregion

		#region Private methods

        #region Building preview report

        /// <summary>
        /// Serializes the gathered data to a temporary XML file, then transforms it into a UTF-16
        /// HTML file whose path the report methods use. When GetPackageInformation fails, the error
        /// page is already written and nothing else happens here.
        /// </summary>
        private void CreatePackagePreviewReport()
		{
			if (GetPackageInformation())
			{
				// We've got all package information, now build the XML
				// report.
				string xmlTextReportFilePath = Path.GetTempFileName();

				try
				{
					_xmlPackagePreviewInfo.Serialize(xmlTextReportFilePath);
				}
				catch (Exception ex)
				{
					// Wraps any serialization failure with the serializer's error text, keeping
					// the original as the inner exception.
					throw new ProjectApiException(string.Format(
						ErrorMessages.PackagePreviewInfo_ErrorSerializing,
						Util.GetXmlSerializationExceptionMessage(ex)), ex);
				}

				// Transform the XML report to HTML using XSL stylesheet.
				_previewFilePath = Util.GetTempFile("html");
				
				XsltArgumentList xsltArgs = new XsltArgumentList();
				// Registers the extension object under the namespace the stylesheet calls into;
				// the error report passes no extension object.
				xsltArgs.AddExtensionObject("urn:PackagePreviewInfo",
					new PackagePreviewInfoXslExtension());

				using (TextWriter writer = new StreamWriter(_previewFilePath, false, Encoding.Unicode))
				{
					Transform.Transform(xmlTextReportFilePath, xsltArgs, writer);
				}

				// The intermediate XML is only needed for the transform, so it is removed once the
				// HTML is written.
				File.Delete(xmlTextReportFilePath);
			}
		}

        /// <summary>
        /// Fills _xmlPackagePreviewInfo from the opened package and returns true; any exception on
        /// the way, including those thrown here on purpose, becomes an error report and returns
        /// false.
        /// </summary>
        private bool GetPackageInformation()
		{
			// Opent the package file.
			try
			{
				Garletor.Business.PackageApi.IOrganization organization;
				Garletor.Business.PackageApi.IProject project;
    
				_package = PackageHelper.OpenPackage(_packageFilePath, out organization, out project);

                _xmlPackagePreviewInfo = new Xml.PackagePreviewInfo();
				_xmlPackagePreviewInfo.PackageFileName = Path.GetFileName(_packageFilePath);
                _xmlPackagePreviewInfo.Type = _package.PackageType == Business.PackageApi.PackageType.Offline ?
                    Xml.PackageType.Offline : Xml.PackageType.Online;
                _xmlPackagePreviewInfo.Comment = _package.Comment;
                _xmlPackagePreviewInfo.PackageGuid = _package.Guid;

				Project prj = null;
				// A return package must match an existing local project; if none is found, the
				// thrown ProjectApiException becomes the error message in the report.
				if (_package.PackageType == Business.PackageApi.PackageType.Return_)
				{
					Guid projectId = new Guid(project.ExternalId);

					Business.PackageApi.SynergyExtensions.Project projectExt =
						PackageHelper.GetProjectExtensions(project);

					prj = ReturnPackageImport.GetProject(_app, _package, project, projectExt);

					if (prj == null)
					{
						// Cannot find a project that matches this return package.
						throw new ProjectApiException(string.Format(
							ErrorMessages.ReturnPackageImport_ProjectDoesNotExist,
							project.Name, project.ExternalId));
					}
				}

				_xmlPackagePreviewInfo.ProjectName = project.Name;
				// The source language comes from the first language pair only; a project with no
				// pairs fails here and produces an error report.
				_xmlPackagePreviewInfo.SourceLanguageLcid = project.Configuration.LanguagePairs[0].SourceLanguage.Lcid;

				_xmlPackagePreviewInfo.SourceLanguageName =
					project.Configuration.LanguagePairs[0].SourceLanguage.GetEnglishLanguageNameFromLcid();

				foreach (Garletor.Business.PackageApi.ILanguagePair languagePair in project.Configuration.LanguagePairs)
				{
					PackageTargetLanguage targetLanguage = new PackageTargetLanguage();
					targetLanguage.LanguageLcid = languagePair.TargetLanguage.Lcid;

					targetLanguage.LanguageName =
						languagePair.TargetLanguage.GetEnglishLanguageNameFromLcid();

					_xmlPackagePreviewInfo.TargetLanguages.Add(targetLanguage);
				}

				// Loop through all of the files.
                Xml.Workflow workflow = _package.PackageType == Business.PackageApi.PackageType.Offline ?
					PackageHelper.GetWorkflowCustomSetting(null, project) : ((Workflow)prj.Workflow).XmlWorkflow;

				// One PackageFile per target item, so a source item with three target items yields
				// three rows.
				foreach (Garletor.Business.PackageApi.ISourceItem sourceItem in project.SourceItems)
				{
					Garletor.Business.PackageApi.SynergyExtensions.SourceItem sourceItemExt =
						PackageHelper.GetSourceItemExtensions(sourceItem);

					foreach (Garletor.Business.PackageApi.ITargetItem targetItem in sourceItem.TargetItems)
					{
						Garletor.Business.PackageApi.SynergyExtensions.TargetItem targetItemExt =
							PackageHelper.GetTargetItemExtensions(targetItem);

						Xml.FileStatus fileStatus = GetXmlFileStatus(workflow, targetItemExt.FileStatusGuid);

						// An empty target status GUID means no expected status, and
						// ExpectedFileStatusName stays null.
						Xml.FileStatus expectedFileStatus = targetItemExt.TargetFileStatusGuid != Guid.Empty ?
							GetXmlFileStatus(workflow, targetItemExt.TargetFileStatusGuid) : null;

						Xml.PackageFile packageFile = new PackageFile();
						// Only the first file of a target item supplies the GUID and type; that
						// GUID is what ExtractPackageFile later looks up.
						packageFile.Guid = targetItem.Files[0].Guid;
						packageFile.Name = targetItem.Name;
						packageFile.LanguageLcid = targetItem.Language.Lcid;
						packageFile.LanguageName = targetItem.Language.GetEnglishLanguageNameFromLcid();
						packageFile.Role = sourceItemExt.IsTranslatable ? Xml.FileRole.Translatable : Xml.FileRole.Reference;
						packageFile.FileTypeName = targetItem.Files[0].Type;
						packageFile.FileStatusName = FileStatus.GetFileStatusDisplayName(fileStatus.Name);
						// DateTime.MaxValue marks a target item without its own due date, so the
						// project due date is used instead; either is converted to local time and
						// formatted as short date plus short time.
						DateTime time = targetItemExt.DueDate != DateTime.MaxValue ? targetItemExt.DueDate.ToLocalTime() : project.DueDate.ToLocalTime();
						packageFile.DueDate = time.ToShortDateString() + " " + time.ToShortTimeString();
						packageFile.ExpectedFileStatusName =
							expectedFileStatus != null ? FileStatus.GetFileStatusDisplayName(expectedFileStatus.Name) : null;

						// Only translatable files get word counts; reference files leave
						// WordCountInformation null.
						if (packageFile.Role == Xml.FileRole.Translatable)
						{
							packageFile.WordCountInformation = new Xml.WordCountInformation();
							packageFile.WordCountInformation.Untranslated = targetItem.WordCounts.Untranslated;
							packageFile.WordCountInformation.Total = targetItem.WordCounts.Total;

							// Detailed match counts are only included for offline packages.
							if (_package.PackageType == Business.PackageApi.PackageType.Offline)
							{
								packageFile.WordCountInformation.Repetitions = targetItem.WordCounts.Repetitions;
								packageFile.WordCountInformation.MatchesContextTm = targetItem.WordCounts.MatchesContextTm;
								packageFile.WordCountInformation.Matches100 = targetItem.WordCounts.Matches100;
								// The fuzzy array is read from the highest index down: index 4
								// feeds MatchesFuzzy1, index 1 feeds MatchesFuzzy4, and index 0
								// becomes NoMatches.
								packageFile.WordCountInformation.MatchesFuzzy1 = targetItem.WordCounts.MatchesFuzzy[4];
								packageFile.WordCountInformation.MatchesFuzzy2 = targetItem.WordCounts.MatchesFuzzy[3];
								packageFile.WordCountInformation.MatchesFuzzy3 = targetItem.WordCounts.MatchesFuzzy[2];
								packageFile.WordCountInformation.MatchesFuzzy4 = targetItem.WordCounts.MatchesFuzzy[1];
								packageFile.WordCountInformation.NoMatches = targetItem.WordCounts.MatchesFuzzy[0];
							}
						}

						_xmlPackagePreviewInfo.Files.Add(packageFile);
					}
				}

                _isValid = true;
			}
			catch (Exception ex)
			{
                // Clearing the data keeps members guarded by IsValid, such as Type, from exposing
                // half-filled data.
                _xmlPackagePreviewInfo = null;
				_isValid = false;
				WriteErrorReport(ex);
			}

			return _isValid;
		}

		/// <summary>
		/// Linear search of the workflow statuses by GUID; an unknown GUID throws a plain
		/// Exception, which GetPackageInformation reports with its full text.
		/// </summary>
		private Xml.FileStatus GetXmlFileStatus(Xml.Workflow workflow, Guid fileStatusGuid)
		{
			foreach (Xml.FileStatus fileStatus in workflow.FileStatuses)
			{
				if (fileStatus.Guid == fileStatusGuid)
				{
					return fileStatus;
				}
			}

			// Should never happen.
			throw new Exception("Unknown file status: " + fileStatusGuid.ToString());
		}
	
		/// <summary>
		/// Renders the failure through the same stylesheet by feeding it a minimal document holding
		/// only an ErrorMessage element.
		/// </summary>
		private void WriteErrorReport(Exception ex)
		{
			// Create an XML document containing the error message.

			StringWriter stringWriter = new StringWriter();
			string errMsg;

            // Known API exceptions show only their message; any other exception shows ToString,
            // which includes its type and stack trace.
            if (ex is ProjectApiException || ex is Business.PackageApi.PackageApiException)
            {
                errMsg = ex.Message;
            }
            else
            {
                errMsg = ex.ToString();
            }

            using (XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter))
            {
                xmlTextWriter.WriteStartDocument();
                xmlTextWriter.WriteStartElement("PackagePreviewInfo");
                xmlTextWriter.WriteElementString("ErrorMessage", errMsg);
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteEndDocument();
            }

            // Now using the stylesheet transform this to HTML.

            using (StringReader stringReader = new StringReader(stringWriter.ToString()))
			{
				using (XmlTextReader xmlReader = new XmlTextReader(stringReader))
				{
					_previewFilePath = Util.GetTempFile("html");

					using (StreamWriter writer = File.CreateText(_previewFilePath))
					{
						Transform.Transform(xmlReader, new XsltArgumentList(), writer);
					}
				}
			}
        }

        #endregion

        #endregion

        #region IPackagePreviewInfo Members

		public string PackageFilePath
		{
			get
			{
				return _packageFilePath;
			}
		}

		public Garletor.ProjectApi.PackageType Type
		{
			get
			{
				// Type depends on the parsed data, so it is unavailable when the package could not
				// be read.
				if (!IsValid)
				{
					throw new InvalidOperationException(
						"Cannot access this property, because the package is not valid.");
				}

                return EnumConvert.ConvertPackageType(_xmlPackagePreviewInfo.Type);
			}
		}

		public bool IsValid
		{
			get
			{
				return _isValid;
			}
		}

        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

		/// <summary>
		/// The caller owns the returned stream and must close it; Dispose deletes the underlying
		/// file.
		/// </summary>
		public Stream GetPreviewReportStream()
		{
            if (IsDisposed)
            {
                throw new ObjectDisposedException("PackagePreviewInfo");
            }

			return File.OpenRead(_previewFilePath);
		}

		public void SavePreviewReport(string targetFilePath)
		{
            if (IsDisposed)
            {
                throw new ObjectDisposedException("PackagePreviewInfo");
            }

			Util.CopyFile(_previewFilePath, targetFilePath);
		}

		/// <summary>
		/// Saves the package file with the given GUID into targetFolder under its stored name and
		/// returns the full path written.
		/// </summary>
		public string ExtractPackageFile(Guid packageFileGuid, string targetFolder)
		{
            if (IsDisposed)
            {
                throw new ObjectDisposedException("PackagePreviewInfo");
            }

			// Find the file.
			foreach (Garletor.Business.PackageApi.IPackageFile file in _package.Files)
			{
				if (file.Guid == packageFileGuid)
				{
					string targetFile = Path.Combine(targetFolder, file.Name);
					if (!IsInsideFolder(targetFolder, targetFile))
					{
						throw new ProjectApiException(
							"The package file name does not denote a file inside the target folder: " + file.Name);
					}
					if (File.Exists(targetFile))
					{
						// Clearing attributes first lets a read-only existing file be deleted
						// before it is replaced.
						File.SetAttributes(targetFile, FileAttributes.Normal);
						File.Delete(targetFile);
					}

					file.SaveAs(targetFile);
					return targetFile;
				}
			}

			throw new ProjectApiException(string.Format(
				ErrorMessages.PackagePreviewInfo_PackageFileDoesNotExist,
				packageFileGuid.ToString()));
		}

		/// <summary>
		/// Compares full paths case-insensitively; an empty folder means the current directory. The
		/// added trailing separator stops sibling prefixes matching: for folder C:\out, a name
		/// ..\x.txt resolves to C:\x.txt and fails, and C:\outer\a fails against C:\out\.
		/// </summary>
		private static bool IsInsideFolder(string folder, string path)
		{
			string baseFolder = Path.GetFullPath(folder.Length == 0 ? "." : folder);
			if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				baseFolder += Path.DirectorySeparatorChar;
			}
			return Path.GetFullPath(path).StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Marks the object disposed first, then removes the preview file and closes the package;
		/// Type and IsValid do not check the flag.
		/// </summary>
		public void Dispose()
		{
            _isDisposed = true;

            if (_previewFilePath != null && File.Exists(_previewFilePath))
            {
                File.Delete(_previewFilePath);
            }

			if (_package != null)
			{
				_package.Close();
			}
		}

		#endregion
	}

}
