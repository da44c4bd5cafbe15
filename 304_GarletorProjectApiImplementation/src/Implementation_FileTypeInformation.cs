using System;
using System.IO;
using System.Collections.Generic;

namespace Garletor.ProjectApi.Implementation {
	using Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdatestatusSerialization;
	using Garletor.ProjectApi.Implementation.Xml;
	using DrarovexTagsSettingsManager = Drarovex.Interop.SettingsManager;
	using DrarovexFilterDefinitionManager = Drarovex.Interop.FilterManager;
	using System.Xml.Serialization;

    internal class FilterDefinitionsHelper {
        /// <summary>
        /// Builds one FileTypeInformation per file type name from the installed filter definitions.
        /// When several definitions share a file type name, a later definition replaces the hashed
        /// entry if its Id sorts after the current FilterName, compared case-insensitively.
        /// </summary>
        public static FileTypeInformation[] GetFilterDefinitionTypes(Server server) {
            DrarovexFilterDefinitionManager.FilterManager filterDefinitionManager = new DrarovexFilterDefinitionManager.FilterManagerClass();

            // Construct a hash of filenames 
            // Since we get a double instance of file names when
            // there is a .all. wildcard in the definition we must hash the two
            Dictionary<string,FileTypeInformation> hashedFilterDefinitionNames = new Dictionary<string,FileTypeInformation>();
            
            // This list keeps the entries currently held in the dictionary. With definitions "b"
            // then "c" for the same file type, only "c" ends up in the returned array.
            List<FileTypeInformation> filterDefinitionNames = 
                new List<FileTypeInformation>();
            for (int i = 0; 
                 i < filterDefinitionManager.FilterDefinitions.Count;
                 i++) {
                DrarovexFilterDefinitionManager.FilterDefinition currentFilterDefinition 
                    = filterDefinitionManager.FilterDefinitions[i];
                bool updateHasEntry = true;
                FileTypeInformation hashedFilterDefinition;
                if (hashedFilterDefinitionNames.TryGetValue(currentFilterDefinition.FileTypeName,
                                                            out hashedFilterDefinition)) {
                    // FilterName of a hashed entry is the definition Id, as set by the
                    // filter-definition constructor, so this compares Id with Id.
                    updateHasEntry = string.Compare(currentFilterDefinition.Id,
                                                     hashedFilterDefinition.FilterName, 
                                                     true) > 0;                                    
                } 
                
                if (updateHasEntry) {
                    FileTypeInformation fileTypeInformation = server.Factory.CreateFileTypeInformation(server, currentFilterDefinition);
                    if (hashedFilterDefinition != null) {
                        filterDefinitionNames.Remove(hashedFilterDefinition);
                    }
                    filterDefinitionNames.Add(fileTypeInformation);
                    // The Remove call is redundant with the indexer assignment that follows, which
                    // replaces any existing entry on its own.
                    hashedFilterDefinitionNames.Remove(currentFilterDefinition.FileTypeName);
                    hashedFilterDefinitionNames[currentFilterDefinition.FileTypeName] 
                        = fileTypeInformation; 
                }
            }
            
            // The COM manager is released only on this path. An exception inside the loop skips
            // the release.
            Helpers.ComHelper.ReleaseComObject(filterDefinitionManager);
            return filterDefinitionNames.ToArray();
        }
    }

	/// <summary>
	/// Wraps an Xml.FileTypeInformation record, which holds the persisted state. Every public
	/// property reads through to that record, and the Set methods write to it.
	/// </summary>
	public class FileTypeInformation : AbstractServerItem, IFileTypeInformation { 
		private Garletor.ProjectApi.Implementation.Xml.FileTypeInformation _xmlFileTypeInformation;
		private Project _project;
		private TagSettingsFile _lazyTagSettingsFile;
		private FilterDefinitionFile _lazyFilterDefinitionFile;

		#region Constructors

		/// <summary>
		/// Constructs a new <c>FileTypeInformation</c> for a builtin file filter type.
		/// </summary>
		/// <param name="server">
		/// The server.
		/// </param>
		/// <param name="builtinFileFilterType">
		/// The builtin file filter type.
		/// </param>
		internal FileTypeInformation(Server server, 
                                     FileFilterType.Filter builtinFileFilterType) : base(server) {
			this._xmlFileTypeInformation 
				= new Garletor.ProjectApi.Implementation.Xml.FileTypeInformation();
			// Each new instance gets a fresh Guid. Only the two constructors that take an existing
			// record keep that record's Guid.
			this._xmlFileTypeInformation.AssignNewGuid();
			this._xmlFileTypeInformation.FilterType 
				= EnumConvert.ConvertFilterType(builtinFileFilterType);
			this._xmlFileTypeInformation.FilterName = StringResources.ResourceManager.GetString(
				"FileFilterType_" + builtinFileFilterType);
			// The resource string holds "file type name|extensions". It is split in two by the
			// helpers below.
			string fullDocType = StringResources.ResourceManager.GetString(
				"FileFilterType_" + builtinFileFilterType + "_DocType");
			this._xmlFileTypeInformation.FileTypeName = GetFileTypeNameFromDocType(fullDocType);
			this._xmlFileTypeInformation.FileExtensions = GetFileExtensionsFromDocType(fullDocType);
		}

		/// <summary>
		/// Constructs a new <c>FileTypeInformation</c> for a tag settings file in
		/// the local Drarovex user data folder.
		/// </summary>
		/// <param name="server">
		/// The server.
		/// </param>
		/// <param name="settingsFile">
		/// The settings file.
		/// </param>
		internal FileTypeInformation(Server server, 
                                     DrarovexTagsSettingsManager.ISettingsFile settingsFile) : base(server) {
			this._xmlFileTypeInformation 
				= new Garletor.ProjectApi.Implementation.Xml.FileTypeInformation();
			this._xmlFileTypeInformation.AssignNewGuid();

			this._xmlFileTypeInformation.FilterName = settingsFile.DescriptiveName;

			string docType = TagSettingsHelper.GetDocType(settingsFile);
			// The false argument leaves FileTypeName unset here, so the fallback below supplies
			// the descriptive name.
			this.SetTagSettingsDocType(docType, false);

			if (this._xmlFileTypeInformation.FileTypeName == null) {
				this._xmlFileTypeInformation.FileTypeName = settingsFile.DescriptiveName;
			}

			this._xmlFileTypeInformation.FilterType 
				= EnumConvert.ConvertFilterType(
                    FileFilterType.Filter.TagSettingsFile);

			this._xmlFileTypeInformation.PhysicalPath = settingsFile.Path;
			this._xmlFileTypeInformation.FileName 
				= System.IO.Path.GetFileName(this._xmlFileTypeInformation.PhysicalPath);
		}

		/// <summary>
		/// Constructs a new <c>FileTypeInformation</c> for a tag settings file in the
		/// project.
		/// </summary>
		/// <param name="project">
		/// The project.
		/// </param>
		/// <param name="filterName">
		/// A <c>String</c>.
		/// </param>
		/// <param name="docType">
		/// A <c>String</c>.
		/// </param>
		/// <param name="relativeTagSettingsFilePath">
		/// A <c>String</c>.
		/// </param>
		internal FileTypeInformation(Project project, 
                                     string filterName, 
                                     string docType,
                                     string relativeTagSettingsFilePath) : base(project.ServerImpl) {
			this._project = project;
			this._xmlFileTypeInformation 
				= new Garletor.ProjectApi.Implementation.Xml.FileTypeInformation();
			this._xmlFileTypeInformation.AssignNewGuid();

			this._xmlFileTypeInformation.FilterName = filterName;

			this.SetTagSettingsDocType(docType, false);
			if (this._xmlFileTypeInformation.FileTypeName == null) {
				this._xmlFileTypeInformation.FileTypeName = filterName;
			}
			this._xmlFileTypeInformation.FilterType 
				= EnumConvert.ConvertFilterType(FileFilterType.Filter.TagSettingsFile);

			// This path is relative to the project's LocalDataFolder. AbsoluteFilePath combines
			// the two only when _project is set.
			this._xmlFileTypeInformation.PhysicalPath = relativeTagSettingsFilePath;

			this._xmlFileTypeInformation.FileName 
				= System.IO.Path.GetFileName(this._xmlFileTypeInformation.PhysicalPath);
		}

		/// <summary>
		/// Constructs a new <c>FileTypeInformation</c> for a file filter
		/// definition file in the local Drarovex user data folder.
		/// </summary>
		/// <param name="server">
		/// The server.
		/// </param>
		/// <param name="filterDefinition">
		/// The filter definition.
		/// </param>
		internal FileTypeInformation(Server server, 
		                             DrarovexFilterDefinitionManager.IFilterDefinition filterDefinition) : base(server) {
			this._xmlFileTypeInformation 
				= new Garletor.ProjectApi.Implementation.Xml.FileTypeInformation();
			this._xmlFileTypeInformation.AssignNewGuid();

			this._xmlFileTypeInformation.FilterName = filterDefinition.Id;
			this._xmlFileTypeInformation.FileTypeName = filterDefinition.FileTypeName;
			this._xmlFileTypeInformation.FileExtensions = filterDefinition.FileFilterRegularExpression;
			this._xmlFileTypeInformation.FilterType = EnumConvert.ConvertFilterType(FileFilterType.Filter.FilterDefinitionFile);
			this._xmlFileTypeInformation.PhysicalPath = filterDefinition.FilePath;
			this._xmlFileTypeInformation.FileName = System.IO.Path.GetFileName(this._xmlFileTypeInformation.PhysicalPath);
		}

		/// <summary>
		/// Constructs a new <c>FileTypeInformation</c> from a
		/// <c>Garletor.ProjectApi.Implementation.Xml.FileTypeInformation</c> that was
		/// deserialized from project data.
		/// </summary>
		/// <param name="project">
		/// The parent project.
		/// </param>
		/// <param name="xmlFileTypeInformation">
		/// A <c>Garletor.ProjectApi.Implementation.Xml.FileTypeInformation</c> object.
		/// </param>
		internal FileTypeInformation(Project project, 
		                             Garletor.ProjectApi.Implementation.Xml.FileTypeInformation xmlFileTypeInformation) : base(project.ServerImpl) {
			this._project = project;
			this._xmlFileTypeInformation = xmlFileTypeInformation;
		}

		/// <summary>
		/// Constructs a new <c>FileTypeInformation</c> from a
		/// <c>Garletor.ProjectApi.Implementation.Xml.FileTypeInformation</c> that was
		/// deserialized from project template data.
		/// </summary>
		/// <param name="projectTemplate">
		/// A <c>ProjectTemplate</c>.
		/// </param>
		/// <param name="xmlFileTypeInformation">
		/// A <c>Garletor.ProjectApi.Implementation.Xml.FileTypeInformation</c> object.
		/// </param>
		internal FileTypeInformation(ProjectTemplate projectTemplate, 
		                             Garletor.ProjectApi.Implementation.Xml.FileTypeInformation xmlFileTypeInformation) : base(projectTemplate.ServerImpl) {
			// Unlike the project constructor, no project is kept. AbsoluteFilePath therefore
			// returns PhysicalPath unchanged for template instances.
			this._xmlFileTypeInformation = xmlFileTypeInformation;
		}
		#endregion

		#region Implementation of IFileTypeInformation
		public Guid Guid {
			get { return this._xmlFileTypeInformation.Guid; }
		}

		public string FilterName {
			get { return this._xmlFileTypeInformation.FilterName; }
		}

		public string FileTypeName {
			get { return this._xmlFileTypeInformation.FileTypeName; }
		}

		public string FileExtensions {
			get { return this._xmlFileTypeInformation.FileExtensions; }
		}

		/// <summary>
		/// Returns null when the filter type needs no tag settings. Otherwise the file is created
		/// once on first access and cached.
		/// </summary>
		public ITagSettingsFile TagSettings {
			get {
				if (!this.FilterType.RequiresTagSettings) {
					return null;
				}
				if (this._lazyTagSettingsFile == null) {
					this._lazyTagSettingsFile = this.Factory.CreateTagSettingsFile(this);
				}
				return this._lazyTagSettingsFile;
			}
		}

		public IFilterDefinitionFile FilterDefinition {
			get {
				if (!this.FilterType.RequiresFilterDefinition) {
					return null;
				}
				if (this._lazyFilterDefinitionFile == null) {
					this._lazyFilterDefinitionFile = this.Factory.CreateFilterDefinitionFile(this);
				}
				return this._lazyFilterDefinitionFile;
			}
		}

		/// <summary>
		/// A new FileFilterType is built on every access from the stored enum value.
		/// </summary>
		public FileFilterType FilterType {
			get {
				return new FileFilterType(
				    EnumConvert.ConvertFilterType(
						this._xmlFileTypeInformation.FilterType));
			}
		}

		public ICustomFileTypeDefinition CustomFileTypeDefinition {
			get { return null; }
		}

		public override string ToString() {
			return this.FilterName;
		}
		#endregion

		#region Internal methods and properties

		internal Garletor.ProjectApi.Implementation.Xml.FileTypeInformation XmlFileTypeInformation {
			get { return this._xmlFileTypeInformation; }
		}

		/// <summary>
		/// Returns the text before the first '|'. Split always yields at least one element, so an
		/// input without '|' is returned whole. A null docType throws.
		/// </summary>
		internal string GetFileTypeNameFromDocType(string docType) {
			string[] docTypeParts = docType.Split('|');
			string fileTypeName = null;
			if (docTypeParts.Length > 0) {
				fileTypeName = docTypeParts[0];
			}
			return fileTypeName;
		}

		/// <summary>
		/// Returns the text between the first and second '|'. For example, "Word|*.doc|x" gives
		/// "*.doc". Without a '|' the result is null.
		/// </summary>
		internal string GetFileExtensionsFromDocType(string docType) {
			string[] docTypeParts = docType.Split('|');
			string fileExtensions = null;
			if (docTypeParts.Length > 1) {
				fileExtensions = docTypeParts[1];
			}
			return fileExtensions;
		}

		internal string FileName {
			get { return this._xmlFileTypeInformation.FileName; }
		}

		internal string AbsoluteFilePath {
			get {
				if (this._xmlFileTypeInformation.PhysicalPath != null) {
					if (this._project != null) {
						return System.IO.Path.Combine(this._project.LocalDataFolder, 
						                              this._xmlFileTypeInformation.PhysicalPath);
					} else {
						return this._xmlFileTypeInformation.PhysicalPath;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// True when there is no PhysicalPath, meaning no file backs this type.
		/// </summary>
		internal bool IsEmbedded {
			get { return this.AbsoluteFilePath == null; }
		}

		/// <summary>
		/// The resource keys are built from the uppercased docType. An unknown docType makes
		/// GetString return null, which clears FileExtensions.
		/// </summary>
		internal void SetTagSettingsDocType(string docType, bool setFileTypeName) {
			if (setFileTypeName) {
				this._xmlFileTypeInformation.FileTypeName 
					= StringResources.ResourceManager.GetString(
						"TagsSettings_FileTypeName_" + docType.ToUpper());
			}
			this._xmlFileTypeInformation.FileExtensions 
				= StringResources.ResourceManager.GetString(
					"TagsSettings_FileExtensions_" + docType.ToUpper());
		}

		internal void SetFilterName(string filterName) {
			this._xmlFileTypeInformation.FilterName = filterName;
		}

		internal void SetFileTypeName(string fileTypeName) {
			this._xmlFileTypeInformation.FileTypeName = fileTypeName;
		}

		internal void SetFileExtensions(string fileExtensions) {
			this._xmlFileTypeInformation.FileExtensions = fileExtensions;
		}

		/// <summary>
		/// Gets or sets the string from which a custom file type definition is
		/// built.
		/// </summary>
		/// <remarks>
		/// A <c>String</c>.
		/// </remarks>
        internal string Content {
			get { return this._xmlFileTypeInformation.Content; }
			set { this._xmlFileTypeInformation.Content = value; }
		}

        #endregion
	}

    /// <summary>
    /// A collection of the <c>IExecutingTaskFile</c> objects that belong to a specific category, e.g. all proofread files.
    /// </summary>
    public class ExecutingTaskFileCategoryCollection : System.Collections.CollectionBase {
        /// <summary>
        /// Keys are Categorizer delegates. Delegate equality compares target and method, so an
        /// equal delegate instance finds the same entry.
        /// </summary>
        private System.Collections.Hashtable _properties = new System.Collections.Hashtable(2);

        /// <summary>
        /// Constructs a new <Code>ExecutingTaskFileCategoryCollection</Code> instance.
        /// </summary>
        public ExecutingTaskFileCategoryCollection(IExecutingTaskFile executingTaskFile, Categorizer[] categorizers) {
            // The collection takes its category values from the first file. Add does not check
            // later files; callers test with HasSameCategoryValues first.
            foreach (Categorizer categorizer in categorizers) {
                SetCategoryValue(categorizer, categorizer(executingTaskFile));
            }
        }

        internal void SetCategoryValue(Categorizer categorizer, string CategorizerValue) {
            this._properties[categorizer] = CategorizerValue;
        }

        public void Add(IExecutingTaskFile executingTaskFile) {
            this.InnerList.Add(executingTaskFile);
        }

        public Array ToArray(System.Type type) {
            return this.InnerList.ToArray(type);
        }

        public string GetCategoryValue(Categorizer categorizer) {
            return (string)this._properties[categorizer];
        }

        /// <summary>
        /// True only if every categorizer gives the stored value for this file. A null value from
        /// the file never matches, even against a stored null. With no categorizers the result is
        /// true.
        /// </summary>
        public bool HasSameCategoryValues(IExecutingTaskFile executingTaskFile) {
            string leftValue = null;
            object rightValue = null;
            bool sameValues = false;

            foreach (Categorizer categorizer in this._properties.Keys) {
                leftValue = categorizer(executingTaskFile);
                rightValue = this.GetCategoryValue(categorizer);
                sameValues = false;

                if (leftValue != null) {
                    sameValues = leftValue.Equals(rightValue);
                }

                if (!sameValues) {
                    return false;
                }
            }
            return true;
        }
    }
    
	/// <summary>
    /// Provides a default implementation of the interface that is used to query the application for login credentials.
	/// </summary>
	public class DefaultCredentialProvider : ICredentialProvider {

        /// <summary>
        /// Sets the current user's login credentials for the given ITermbaseServer object.
        /// </summary>
        /// <param name="server">
        /// The server to set the credentials for.
        /// </param>
        /// <param name="credentials">
        /// The login credentials for the user to use.
        /// </param>
        public void SetCredential(ITermbaseServer server, Credential credentials) {
            return;
        }

        /// <summary>
        /// Gets the login credentials for the given IRemoteServer.
        /// </summary>
        /// <param name="server">
        /// The IRemoteServer to get the credentials for.
        /// </param>
        /// <returns>
        /// The login credentials the user passed back to the invoker
        /// </returns>
        public Credential GetCredential(IRemoteServer server) {
            // Always cancels the logon. Callers must treat LogonCanceledException as "no
            // credentials available".
            throw new LogonCanceledException();
        }

        /// <summary>
        /// Gets the login credentials for the given ITranslationMemoryServer.
        /// </summary>
        /// <param name="server">
        /// The ITranslationMemoryServer to get the credentials for.
        /// </param>
        /// <returns>
        /// The login credentials the user passed back to the invoker</returns>
        public Credential GetCredential(ITranslationMemoryServer server) {
            throw new LogonCanceledException();
        }

        /// <summary>
        /// Gets the login credentials for the given ITermbaseServer.
        /// </summary>
        /// <param name="server">
        /// The ITermbaseServer to get the credentials for.
        /// </param>
        /// <returns>
        /// The login credentials the user passed back to the invoker
        /// </returns>
        public Credential GetCredential(ITermbaseServer server) {
            throw new LogonCanceledException();
        }

        /// <summary>
        /// Resets the login credentials for the given IRemoteServer.
        /// </summary>
        /// <param name="server">
        /// The IRemoteServer to reset the credentials for.
        /// </param>        
        public void ResetCredential(IRemoteServer server) {
            return;
        }

        /// <summary>
        /// Resets the login credentials for the given ITranslationMemoryServer.
        /// </summary>
        /// <param name="server">
        /// The ITranslationMemoryServer to reset the credentials for.
        /// </param>
        public void ResetCredential(ITranslationMemoryServer server) {
            return;
        }

        /// <summary>
        /// Resets the login credentials for the given ITermbaseServer.
        /// </summary>
        /// <param name="server">
        /// The ITermbaseServer to reset the credentials for.
        /// </param>
        public void ResetCredential(ITermbaseServer server) {
            return;
        }

        /// <summary>
        /// Gets the Translation Memory User Id. DefaultCredentialProvider simply returns the UserName of the current user.
        /// </summary>
        /// <returns>Always returns the value username of the current user.</returns>
        public string GetTranslationMemoryUserId() {
			// The Windows logon name of the process user serves as the translation memory user id.
			return Environment.UserName;
        }

        /// <summary>
        /// Gets the password for a Translation Memory with the given file path.
        /// </summary>
        /// <param name="tmFilePath">
        /// The file path of the Translation Memory to get the password for.
        /// </param>
        /// <returns>Always returns an empty string.</returns>
        public string GetLocalTranslationMemoryPassword(string tmFilePath) {
			return "";
        }

        /// <summary>
        /// Resets the password for a Translation Memory with the given file path.
        /// </summary>
        /// <param name="tmFilePath">
        /// The file path of the Translation Memory to reset the password for.
        /// </param>
        public void ResetLocalTranslationMemoryPassword(string tmFilePath) {
            return;
        }

        /// <summary>
        /// Retrieves the password for a TM with the given file path - if it has already been cached in the current session
        /// </summary>
        /// <param name="tmFilePath">The file path of the TM to retrieve the password for</param>
        /// <returns>The cached password, null if there's no matching file path with cached password</returns>
        public string GetCachedLocalTranslationMemoryPassword(string tmFilePath) {
            return null;
        }

        /// <summary>
        /// Sets the password for the TM with the given file path so that it can be retrieved later in the session.
        /// </summary>
        /// <param name="tmFilePath">The TM to set the password for</param>
        /// <param name="password">The password</param>
        /// <param name="rememberPassword">Whether to remember the password</param>
        public void SetCachedLocalTranslationMemoryPassword(string tmFilePath, string password, bool rememberPassword) {
            
        }
	}

    /// <summary>
    /// A private interface used to enable the specialisation of a Package into a ProjectPackage or ReturnPackage.
    /// </summary>
    internal interface IProjectLanguageInfo {

        /// <summary>
        /// Contains the source language of the project.
        /// </summary>
        Garletor.Core.Globalization.Language SourceLanguage { get; }

        /// <summary>
        /// Contains the target languages of the project.
        /// </summary>
        Garletor.Core.Globalization.Language[] TargetLanguages { get; }
    }

    /// <summary>
    /// The different types of Translation Memory.
    /// </summary>
    internal enum TranslationMemoryType {

        /// <summary>
        /// Meta data for template Translation Memories.
        /// </summary>
        Template = 0,

        /// <summary>
        /// Meta data for Master but not Reference Translation Memories.
        /// </summary>
        Master = 1,

        /// <summary>
        /// Meta data for Master and Reference Translation Memories.
        /// </summary>
        Reference = 2,

        /// <summary>
        /// Meta data for project Translation Memories.
        /// </summary>
        Project = 3
	}

    /// <summary>
    /// The different types of package.
    /// </summary>
    internal enum PackageType {

        /// <summary>
        /// A project package is a package that has been created for the purposes of transferring a project to another user.
        /// </summary>
        ProjectPackage = 0,

        /// <summary>
        /// A return package is a package that has been created in response to a project package, and contains the return updates.
        /// </summary>
        ReturnPackage = 1
    }

}
