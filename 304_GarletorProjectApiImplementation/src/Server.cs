/*
 * Keeps one server's data in an object deserialized from server.xml in its local data folder, and
 * wraps that data for projects, templates, customers and users. Wrapper lists are built lazily by
 * Factory from the XML lists. Add and Remove methods update both the cached list, when it exists,
 * and the XML, so the two stay in step. Save writes the XML back. Template changes and project
 * removal save at once, while added projects, customers and users wait for a later Save, such as
 * the one in Logout. Name and LocalDataFolder live on the application's list item, and changing
 * either saves the application instead. Most shared state is guarded by lock(this).
 */
#region Using Directives

using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Garletor.Core.Globalization;

#endregion

namespace Garletor.ProjectApi.Implementation
{
    public abstract class Server : AbstractImplementationBase, IServer, IRunStatus
    {
        #region Member Variables

        /// <summary>
        /// Joined to the local data folder by ServerFilePath, so the file moves whenever
        /// LocalDataFolder changes.
        /// </summary>
        private const string            SERVER_FILENAME = "server.xml";

        /// <summary>
        /// Manifest resource that Load extracts when the server folder has no server.xml yet.
        /// </summary>
        private const string DEFAULT_SERVER_RESOURCENAME = "Garletor.ProjectApi.Implementation.Xml.server.xml";

        private Application             _application;
        private Garletor.ProjectApi.Implementation.Xml.ServerListItem      _xmlServerListItem;
        private Garletor.ProjectApi.Implementation.Xml.Server              _xmlServer;
        /// <summary>
        /// Null until DefaultSettings is first read; after that the same instance is returned every
        /// time.
        /// </summary>
        private SettingsGroup           _lazyDefaultSettingsGroup;
        private Workflow                _lazyDefaultWorkflow;
        /// <summary>
        /// Protected so subclasses can read it; Login sets it and Logout clears it after saving.
        /// </summary>
        protected bool                  _isLoggedIn;

        /// <summary>
        /// Assigned by subclass logins, as LocalServer does from the Windows account; null until
        /// then, and CurrentUser wraps whatever it holds.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.User                _currentXmlUser;


        /// <summary>
        /// These three stay null until first read through their properties. Add and Remove touch
        /// them only if already built, because a later build from the XML picks up the change
        /// anyway.
        /// </summary>
        private List<Project>           _lazyProjectsList;
        private List<ProjectTemplate>   _lazyProjectTemplatesList;
        private List<Customer>          _lazyCustomerList;

        /// <summary>
        /// Checked before every project creation and read and written through GetParameters and
        /// SetParameters.
        /// </summary>
        private RunStatus               _runStatus = new RunStatus();

        #endregion

        #region Constructors

        /// <summary>
        /// Load runs here, so a constructed Server always holds _xmlServer. The list item must
        /// already carry LocalDataFolder, because ServerFilePath is derived from it.
        /// </summary>
        internal Server(Application application, Garletor.ProjectApi.Implementation.Xml.ServerListItem xmlServerListItem, Factory factory)
            : base(factory)
        {
            _application                        = application;
            _xmlServerListItem                  = xmlServerListItem;

            Load();
        }

        #endregion

        #region Load & Save

        private void Load()
        {
            // On first use the folder has no server.xml, so a default copy is written from the
            // embedded resource before reading.
            if (!File.Exists(ServerFilePath))
            {
                Util.ExtractEmbeddedResource(DEFAULT_SERVER_RESOURCENAME, ServerFilePath);
            }

            try
            {
                // The version check runs before deserializing. A failure in either step is
                // rethrown as ProjectApiException naming the server, the path and the serializer's
                // message, with the original as inner exception.
                Xml.VersionUtil.CheckServerVersion(ServerFilePath);
                _xmlServer = Garletor.ProjectApi.Implementation.Xml.Server.Deserialize(ServerFilePath);
            }
            catch (Exception exception)
            {
                throw new ProjectApiException(String.Format(ErrorMessages.Server_ErrorLoadingXmlFile, _xmlServerListItem.ServerInfo.Name, ServerFilePath, Util.GetXmlSerializationExceptionMessage(exception)), exception);
            }

            // The ServerInfo from the application's list item replaces whatever the file held, so
            // the list item decides the server info.
            XmlServer.ServerInfo = XmlServerListItem.ServerInfo;
        }

        internal void Save()
        {
            // Takes the same lock as the Add and Remove methods and the lazy lists. Those call
            // Save while already holding it; C# locks are reentrant, so this does not block.
            lock (this)
            {
                try
                {
                    _xmlServer.Serialize(ServerFilePath);
                }
                catch (Exception exception)
                {
                    throw new ProjectApiException(String.Format(ErrorMessages.Server_ErrorSavingXmlFile, _xmlServerListItem.ServerInfo.Name, ServerFilePath, Util.GetXmlSerializationExceptionMessage(exception)), exception);
                }
            }
        }

        #endregion

        #region IServer Members

        //----------------------------------------------------------------------
        // public
        //----------------------------------------------------------------------

        public IApplication Application
        {
            get { return _application; }
        }

        public Guid Guid
        {
            // Comes from the application's list item, not from server.xml.
            get { return XmlServerListItem.Guid; }
        }

        public String Name
        {
            get { return _xmlServerListItem.ServerInfo.Name; }
            set
            {
                _xmlServerListItem.ServerInfo.Name = value;
                // The name is stored on the list item, so the application's file is saved, not
                // server.xml.
                OnServerInfoChanged();
            }
        }

        /// <summary>
        /// Server local data folder.
        /// </summary>
        public String LocalDataFolder
        {
            get { return _xmlServerListItem.LocalDataFolder; }
            set
            {
                // Changing the folder moves the server's data, so the whole check-move-store
                // sequence runs under the instance lock.
                lock (this)
                {
                    String oldValue = LocalDataFolder;
                    String newValue = value;

                    // Setting the same string again does nothing, with no move and no save.
                    if (!Object.Equals(oldValue, newValue))
                    {
                        // Overlapping old and new folders, as xDirectory.Intersect reports them,
                        // are refused before anything is touched on disk.
                        if (xDirectory.Intersect(oldValue, newValue))
                        {
                            throw new InvalidLocalDataFolderException(ErrorMessages.InvalidLocalDataFolderException_Server_CantIntersect);
                        }

                        ApplicationImpl.ValidateServerLocalDataFolder(newValue);

                        // If the old folder does not exist, only the stored path changes and no
                        // data is moved.
                        if (Directory.Exists(oldValue))
                        {
                            if (Directory.Exists(newValue))
                            {
                                // An existing target folder is deleted with all its contents
                                // first, so Directory.Move has a free destination.
                                Directory.Delete(newValue, true);
                            }

                            try
                            {
                                // A plain move is tried first. It throws IOException in cases such
                                // as a target on another volume, and then the data is copied
                                // recursively and the old folder deleted.
                                Directory.Move(oldValue, newValue);
                            }
                            catch (IOException)
                            {
                                var o = new DirectoryInfo(oldValue);
                                var n = new DirectoryInfo(newValue);
                                xDirectory.Copy(o, n, "*", "*", true, -1);
                                Directory.Delete(oldValue, true);
                            }
                        }

                        // Stored only after the data has moved, so an exception above leaves the
                        // old path in place. ServerFilePath then resolves inside the new folder.
                        _xmlServerListItem.LocalDataFolder = newValue;
                        OnServerInfoChanged();
                    }
                }
            }
        }

        public ISettingsGroup DefaultSettings
        {
            get
            {
                if (_lazyDefaultSettingsGroup == null)
                {
                    // Built once from _xmlServer.DefaultSettings and cached for all later reads.
                    _lazyDefaultSettingsGroup = Factory.CreateSettingsGroup(this, SettingsScope.DefaultSettingsUser, null, new Language(0), _xmlServer.DefaultSettings, true);
                }
                return _lazyDefaultSettingsGroup;
            }
        }

        public Boolean IsLoggedIn
        {
            get { return _isLoggedIn; }
        }

        public virtual Boolean IsLoggedInOnline
        {
            // The base class never reports an online login; a subclass can override this.
            get { return false; }
        }

        public IFileTypeInformation[] KnownFileTypes
        {
            get
            {
                // Rebuilt on every read, in this order: built-in types, tag-settings types, then
                // filter-definition types.
                var result = new List<IFileTypeInformation>();

                result.AddRange(GetBuiltinFileTypes());
                result.AddRange(TagSettingsHelper.GetTagSettingsFileTypes(this));
                result.AddRange(FilterDefinitionsHelper.GetFilterDefinitionTypes(this));

                return result.ToArray();
            }
        }

        /// <summary>
        /// The base login only sets the flag. Subclasses set CurrentXmlUser before calling it, as
        /// LocalServer does.
        /// </summary>
        public virtual void Login(Credential credential)
        {
            _isLoggedIn = true;
        }

        public virtual void Logout()
        {
            // Saves before clearing the flag, so in-memory changes that were never saved, such as
            // added projects, customers or users, reach server.xml.
            Save();
            _isLoggedIn = false;
        }

        public IProject GetProject(String projectName)
        {
            // Linear search with case-sensitive string equality; returns the first match or null.
            // Reading ProjectsList builds the lazy list if needed.
            foreach (Project project in ProjectsList)
            {
                if (project.Name == projectName)
                {
                    return project;
                }
            }
            return null;
        }

        public IProject GetProject(Guid projectGuid)
        {
            foreach (Project project in ProjectsList)
            {
                if (project.Guid == projectGuid)
                {
                    return project;
                }
            }
            return null;
        }

        public IProject[] MyProjects
        {
            // A new array on each read, so callers cannot change the internal list through it.
            get { return ProjectsList.ToArray(); }
        }

        public IProject[] ActiveProjects
        {
            get
            {
                var list = new List<IProject>(); 
                foreach (Project p in ProjectsList)
                {
                    // Idle and Active both count as active. Completed projects appear only in
                    // CompletedProjects, and any other status appears in neither.
                    if (p.Status == ProjectStatus.Idle || p.Status == ProjectStatus.Active)
                    {
                        list.Add(p);
                    }
                }
                return list.ToArray();
            }
        }

        public IProject[] CompletedProjects
        {
            get
            {
                var list = new List<IProject>(); 
                foreach (Project p in ProjectsList)
                {
                    if (p.Status == ProjectStatus.Completed)
                    {
                        list.Add(p);
                    }
                }
                return list.ToArray();
            }
        }

        public IProjectTemplate[] ProjectTemplates
        {
            get { return ProjectTemplatesList.ToArray(); }
        }

        public IProjectTemplate GetProjectTemplate(String projectTemplateName)
        {
            foreach (ProjectTemplate template in ProjectTemplatesList)
            {
                if (template.Name == projectTemplateName)
                {
                    return template;
                }
            }
            return null;
        }

        public IProjectTemplate GetProjectTemplate(Guid projectTemplateGuid)
        {
            foreach (ProjectTemplate template in ProjectTemplatesList)
            {
                if (template.Guid == projectTemplateGuid)
                {
                    return template;
                }
            }
            return null;
        }

        public ICustomFieldDefinition[] CustomFieldDefinitions
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public ICustomFieldDefinition GetCustomFieldDefinition(String customFieldName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public IProject CreateNewProject(String projectName, Language sourceLanguage, Language[] targetLanguages, String localDataFolder)
        {
            // Null checks, then the license check, then name validation, all before any path is
            // built or project created.
            Util.CheckArgumentNotNull("projectName", projectName);
            Util.CheckArgumentNotNull("targetLanguages", targetLanguages);
            Util.CheckArgumentNotNull("localDataFolder", localDataFolder);

            _runStatus.CheckLicense();

            ValidateProjectName(projectName);
            
            // The file name is the project name plus the project extension. For example, folder
            // "C:\Work" and name "Demo" give "C:\Work\Demo" followed by
            // FileTypes.ProjectFileExtension.
            String projectFilePath = Path.Combine(localDataFolder, GetProjectFileName(projectName));

            Project project = Factory.CreateProject(this, projectFilePath, projectName, sourceLanguage, targetLanguages);
            // AddProject does not save, so the new entry reaches server.xml only on a later Save
            // such as Logout.
            AddProject(project);
            return project;
        }

        /// <summary>
        /// Same steps as the overload above, except the template is also required and passed to the
        /// factory.
        /// </summary>
        public IProject CreateNewProject(String projectName, Language sourceLanguage, Language[] targetLanguages, IProjectTemplate projectTemplate, String localDataFolder)
        {
            Util.CheckArgumentNotNull("projectName", projectName);
            Util.CheckArgumentNotNull("projectTemplate", projectTemplate);
            Util.CheckArgumentNotNull("targetLanguages", targetLanguages);
            Util.CheckArgumentNotNull("localDataFolder", localDataFolder);

            _runStatus.CheckLicense();

            ValidateProjectName(projectName);

            String projectFilePath = Path.Combine(localDataFolder, GetProjectFileName(projectName));

            Project project = Factory.CreateProject(this, projectFilePath, projectName, sourceLanguage, targetLanguages, projectTemplate);
            AddProject(project);
            return project;
        }

        /// <summary>
        /// Same steps again, with a required reference project passed to the factory instead of a
        /// template.
        /// </summary>
        public IProject CreateNewProject(String projectName, Language sourceLanguage, Language[] targetLanguages, IProject referenceProject, String localDataFolder)
        {
            Util.CheckArgumentNotNull("projectName", projectName);
            Util.CheckArgumentNotNull("referenceProject", referenceProject);
            Util.CheckArgumentNotNull("targetLanguages", targetLanguages);
            Util.CheckArgumentNotNull("localDataFolder", localDataFolder);

            _runStatus.CheckLicense();

            ValidateProjectName(projectName);

            String projectFilePath = Path.Combine(localDataFolder, GetProjectFileName(projectName));

            Project project = Factory.CreateProject(this, projectFilePath, projectName, sourceLanguage, targetLanguages, referenceProject);
            AddProject(project);
            return project;
        }

        /// <summary>
        /// Importing a path already known returns that project. The match is an exact,
        /// case-sensitive string comparison of the stored file path.
        /// </summary>
        public virtual IProject ImportProject(String projectFilePath)
        {
            foreach (Project project in ProjectsList)
            {
                if (Object.Equals(project.ProjectFilePath, projectFilePath))
                {
                    return project;
                }
            }

            Project newProject = Factory.CreateProject(this, projectFilePath);

            // Only when ArchivedAt equals DateTime.MaxValue are the application's server events
            // asked whether to attach; a refusal cancels the import with an exception.
            if (newProject.ArchivedAt == DateTime.MaxValue &&
                !ApplicationImpl.ServerEvents.ShouldAttachProject(newProject))
            {
                throw new ProjectApiException(ErrorMessages.AttachProject_Cancelled);
            }

            // A local translation memory file that is missing and cannot be relocated also cancels
            // the import.
            if (!ValidateLocalTranslationMemoryPaths(newProject))
            {
                throw new ProjectApiException(ErrorMessages.AttachProject_Cancelled);
            }

            AssociateTranslationMemoryServers(newProject);

            // Attached only after the checks and server matching succeed, so a cancelled import
            // adds nothing to the server.
            newProject.UnArchive();
            AddProject(newProject);
            return newProject;
        }

        protected bool ValidateLocalTranslationMemoryPaths(Project project)
        {
            // Master memories are checked before reference memories, and the first failure stops
            // the check.
            if (!ValidateLocalTranslationMemoryPaths(project, project.MasterTranslationMemoryImpl)) return false;
            if (!ValidateLocalTranslationMemoryPaths(project, project.ReferenceTranslationMemoryImpl)) return false;
            return true;
        }

        private bool ValidateLocalTranslationMemoryPaths(Project project, TranslationMemory translationMemory)
        {
            foreach (PhysicalTranslationMemory physicalTranslationMemory in translationMemory.PhysicalTranslationMemories)
            {
                // Server-based memories have no local file, so only local ones are checked.
                if (!physicalTranslationMemory.IsServerTranslationMemory)
                {
                    if (!ValidateLocalPhysicalTranslationMemoryPath(project, physicalTranslationMemory)) return false;
                }
            }
            return true;
        }

        private bool ValidateLocalPhysicalTranslationMemoryPath(Project project, PhysicalTranslationMemory physicalTranslationMemory)
        {
            String localPath = physicalTranslationMemory.LocalPath;

            // A missing file prompts the server events for a new location. It is accepted only if
            // non-null and existing, and then stored on the memory; otherwise the check fails.
            if (!File.Exists(localPath))
            {
                String name = Path.GetFileName(localPath);
                localPath = ApplicationImpl.ServerEvents.GetLocalTranslationMemoryLocationForAttachedProject(project, localPath);

                if (localPath != null && File.Exists(localPath))
                {
                    physicalTranslationMemory.SetLocalPath(localPath);
                    return true;
                }
                return false;
            }
            return true;
        }

        private void AssociateTranslationMemoryServers(Project project)
        {
            AssociateTranslationMemoryServers(project, project.MasterTranslationMemoryImpl);
            AssociateTranslationMemoryServers(project, project.ReferenceTranslationMemoryImpl);
        }

        private void AssociateTranslationMemoryServers(Project project, TranslationMemory translationMemory)
        {
            foreach (PhysicalTranslationMemory physicalTranslationMemory in translationMemory.PhysicalTranslationMemories)
            {
                AssociateTranslationMemoryServers(project, physicalTranslationMemory);
            }
        }

        private void AssociateTranslationMemoryServers(Project project, PhysicalTranslationMemory physicalTranslationMemory)
        {
            // Only server-based memories are matched; local ones are left unchanged.
            if (physicalTranslationMemory.IsServerTranslationMemory)
            {
                var projectTmServer = physicalTranslationMemory.TranslationMemoryServerImpl;
                TranslationMemoryServer globalTmServer = FindGlobalTranslationMemoryServerMatch(projectTmServer);

                if (globalTmServer != null)
                {
                    // With a matching global server, the project's memory gets a copy of that
                    // server's XML, and the project's server object is updated from it. Without
                    // one, the project's server is added to the application as a copy.
                    physicalTranslationMemory.XmlPhysicalTranslationMemory.TranslationMemoryServer = globalTmServer.XmlTranslationMemoryServer.Copy();
                    projectTmServer.Update(physicalTranslationMemory.XmlPhysicalTranslationMemory.TranslationMemoryServer);
                }
                else
                {
                    ApplicationImpl.AddTranslationMemoryServerCopy(project, projectTmServer);
                }
            }
        }

        private TranslationMemoryServer FindGlobalTranslationMemoryServerMatch(TranslationMemoryServer projectTranslationMemoryServer)
        {
            // Global servers are tried in order, first by Guid and then by profile coverage; the
            // first server matching either way is returned, or null if none does.
            foreach (ITranslationMemoryServer iGlobalTmServer in ApplicationImpl.TranslationMemoryServers)
            {
                var globalTmServer = (TranslationMemoryServer) iGlobalTmServer;

                if (globalTmServer.Guid == projectTranslationMemoryServer.Guid)
                {
                    return globalTmServer;
                }

                if (IsProfileSuperSet(globalTmServer, projectTranslationMemoryServer))
                {
                    return globalTmServer;
                }
            }
            return null;
        }

        /// <summary>
        /// True when every child profile has a parent profile with the same host
        /// (case-insensitive), port, type and secure flag. For example, child {srv:80} and parent
        /// {SRV:80, x:90} give true. A child with no profiles gives true, so it matches the first
        /// global server tried.
        /// </summary>
        private bool IsProfileSuperSet(TranslationMemoryServer parentTmServer, TranslationMemoryServer childTmServer)
        {
            foreach (IServerConnectionProfile childTmServerConnectionProfile in childTmServer.ServerConnectionProfiles)
            {
                Boolean isChildProfileFound = false;

                foreach (IServerConnectionProfile parentTmServerConnectionProfile in parentTmServer.ServerConnectionProfiles)
                {
                    if (String.Compare(parentTmServerConnectionProfile.Server, childTmServerConnectionProfile.Server, true) == 0 && 
                        parentTmServerConnectionProfile.Port == childTmServerConnectionProfile.Port &&
                        parentTmServerConnectionProfile.Type == childTmServerConnectionProfile.Type &&
                        parentTmServerConnectionProfile.UseSecureConnection == childTmServerConnectionProfile.UseSecureConnection)
                    {
                        isChildProfileFound = true;
                        break;
                    }
                }

                if (!isChildProfileFound)
                {
                    return false;
                }
            }
            
            return true;
        }

        public IProjectTemplate ImportProjectTemplate(String projectTemplateFilePath)
        {
            // Like ImportProject but with no event prompts. AddProjectTemplate saves server.xml at
            // once.
            foreach (ProjectTemplate template in ProjectTemplatesList)
            {
                if (Object.Equals(template.ProjectTemplateFilePath, projectTemplateFilePath))
                {
                    return template;
                }
            }
            ProjectTemplate newTemplate = Factory.CreateProjectTemplate(this, projectTemplateFilePath);
            AddProjectTemplate(newTemplate);
            return newTemplate;
        }

        public IWorkflow DefaultWorkflow
        {
            get
            {
                if (_lazyDefaultWorkflow == null)
                {
                    // Built once from XmlServer.Workflow and reused on later reads.
                    _lazyDefaultWorkflow = Factory.CreateWorkflow(this, null, XmlServer.Workflow);
                }
                return _lazyDefaultWorkflow;
            }
        }

        public ICustomer[] Customers
        {
            get { return CustomerList.ToArray(); }
        }

        public ICustomer AddCustomer(String name, String email)
        {
            // Public callers always get a fresh Guid; the internal overload accepts a given one.
            return AddCustomer(Guid.NewGuid(), name, email);
        }

        internal ICustomer AddCustomer(Guid guid, String name, String email)
        {
            // Names must be unique by case-sensitive comparison. This lookup also forces
            // CustomerList to be built before the XML entry is added below; otherwise the lazy
            // build would include the new entry and the later Add would list it twice.
            var existingCustomer = GetCustomerByName(name);
            if(existingCustomer != null)
            {
                throw new ProjectApiException(String.Format(ErrorMessages.Server_CustomerAlreadyExists, name));
            }

            Garletor.ProjectApi.Implementation.Xml.Customer xmlCustomer = new Garletor.ProjectApi.Implementation.Xml.Customer();
            xmlCustomer.Guid = guid;
            xmlCustomer.Name = name;
            xmlCustomer.Email = email;
            // Added to the XML first and then wrapped and cached. Nothing is saved here.
            XmlServer.Customers.Add(xmlCustomer);

            var newCustomer = Factory.CreateCustomer(this, xmlCustomer);
            CustomerList.Add(newCustomer);

            return newCustomer;
        }

        internal Customer GetCustomerByName(string name)
        {
            foreach (Customer customer in CustomerList)
            {
                if (customer.Name == name)
                {
                    return customer;
                }
            }
            return null;
        }

        public void RemoveCustomer(ICustomer customer)
        {
            // remove the customer from server 
            foreach(Garletor.ProjectApi.Implementation.Xml.Customer xmlCustomer in XmlServer.Customers)
            {
                // Removes only the first XML entry with that Guid. The break is needed because
                // removing from the collection during foreach would make the next iteration throw.
                if (xmlCustomer.Guid.Equals(customer.Guid))
                {
                    XmlServer.Customers.Remove(xmlCustomer);
                    break;
                }
            }

            // The argument must be this implementation's Customer, or the cast throws; nothing is
            // saved here.
            CustomerList.Remove((Customer)customer);
        }

        public ICustomer GetCustomer(Guid customerGuid)
        {
            foreach (ICustomer customer in CustomerList)
            {
                if (customer.Guid == customerGuid)
                {
                    return customer;
                }
            }
            return null;
        }

        #endregion

        #region Properties/Methods

        //----------------------------------------------------------------------
        // protected
        //----------------------------------------------------------------------

        protected Garletor.ProjectApi.Implementation.Xml.ServerListItem XmlServerListItem
        {
            get { return _xmlServerListItem; }
        }

        protected Garletor.ProjectApi.Implementation.Xml.Server XmlServer
        {
            get { return _xmlServer; }
        }

        //----------------------------------------------------------------------
        // internal
        //----------------------------------------------------------------------

        internal Application ApplicationImpl
        {
            // Casts the public property back to the concrete type for internal members such as
            // ServerEvents.
            get { return (Application)Application; }
        }

        internal void AddProjectTemplate(ProjectTemplate projectTemplate)
        {
            // Unlike AddProject, template changes are saved to server.xml immediately.
            lock (this)
            {
                if (_lazyProjectTemplatesList != null)
                {
                    _lazyProjectTemplatesList.Add(projectTemplate);
                }
                XmlServer.ProjectTemplates.Add(projectTemplate.XmlProjectTemplateListItem);
                Save();
            }
        }

        internal void AddProject(Project project)
        {
            lock (this)
            {
                if (_lazyProjectsList != null)
                {
                    _lazyProjectsList.Add(project);
                }
                XmlServer.Projects.Add(project.XmlProjectListItem);
            }
        }

        internal void RemoveProjectTemplate(ProjectTemplate projectTemplate)
        {
            lock (this)
            {
                if (_lazyProjectTemplatesList != null)
                {
                    _lazyProjectTemplatesList.Remove(projectTemplate);
                }
                XmlServer.ProjectTemplates.Remove(projectTemplate.XmlProjectTemplateListItem);
                Save();
            }
        }

        internal void RemoveProject(Project project)
        {
            lock (this)
            {
                if (_lazyProjectsList != null)
                {
                    _lazyProjectsList.Remove(project);
                }
                XmlServer.Projects.Remove(project.XmlProjectListItem);
                Save();
            }
        }

        internal String GetProjectFileName(String projectName)
        {
            // No validation here; callers run ValidateProjectName first.
            return projectName + FileTypes.ProjectFileExtension;
        }

        internal String MakeRelativePath(String path)
        {
            // Converts to a full path with backslashes and compares prefixes case-insensitively.
            // Because the folder form ends in a backslash, the result has no leading separator and
            // a sibling such as "C:\DataOld" does not match "C:\Data\". For example,
            // "C:/data/Projects/a" becomes "Projects\a". Paths outside the folder come back full.
            String fullPath = Path.GetFullPath(path);
            fullPath = fullPath.Replace('/', '\\');
            if (fullPath.ToLower().StartsWith(NormalizedLocalDataFolder.ToLower()))
            {
                return fullPath.Substring(NormalizedLocalDataFolder.Length);
            }
            return fullPath;
        }

        internal String MakeAbsolutePath(String path)
        {
            // Rooted paths are returned unchanged; others are joined to LocalDataFolder, which
            // reverses MakeRelativePath.
            if (Path.IsPathRooted(path))
            {
                return path;
            }
            return Path.Combine(LocalDataFolder, path);
        }

        internal String NormalizedLocalDataFolder
        {
            get
            {
                // Full path with forward slashes turned to backslashes and a trailing backslash
                // added. For example, "C:/Data" becomes "C:\Data\".
                var normalizedLocalDataFolderPath = Path.GetFullPath(LocalDataFolder);
                normalizedLocalDataFolderPath = normalizedLocalDataFolderPath.Replace('/', '\\');
                if (!normalizedLocalDataFolderPath.EndsWith(@"\"))
                {
                    normalizedLocalDataFolderPath += @"\";
                }
                return normalizedLocalDataFolderPath;
            }
        }

        internal void ValidateProjectName(String projectName)
        {
            // Only invalid file-name characters are checked; the message lists all of them.
            if (projectName.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
            {
                throw new InvalidProjectNameException(String.Format(ErrorMessages.InvalidProjectNameException_InvalidCharacters, new String(Path.GetInvalidFileNameChars())));
            }
        }

        internal void ValidateProjectLocalDataFolder(String projectLocalDataFolder)
        {
            // The folder must have no invalid path characters and must be empty or not yet exist.
            if (projectLocalDataFolder.IndexOfAny(Path.GetInvalidPathChars()) != -1)
            {
                throw new InvalidLocalDataFolderException(String.Format(ErrorMessages.InvalidLocalDataFolderException_Project_InvalidCharacters, new String(Path.GetInvalidPathChars())));
            }

            if (!Util.IsEmptyOrNonExistingDirectory(projectLocalDataFolder))
            {
                throw new InvalidLocalDataFolderException(ErrorMessages.InvalidLocalDataFolderException_Project_ShouldBeEmpty);
            }
        }

        internal String ServerFilePath
        {
            get { return Path.Combine(((IServer)this).LocalDataFolder, SERVER_FILENAME); }
        }

        internal string DefaultProjectsPath
        {
            // Fixed subfolder names under the server folder.
            get { return Path.Combine(((IServer) this).LocalDataFolder, "Projects"); }
        }

        internal string DefaultProjectTemplatesPath
        {
            get { return Path.Combine(((IServer)this).LocalDataFolder, "Templates"); }
        }

        internal String GetDefaultProjectTemplateFilePath(String name)
        {
            return Path.Combine(DefaultProjectTemplatesPath, name + FileTypes.TemplateFileExtension);
        }

        //----------------------------------------------------------------------
        // private
        //----------------------------------------------------------------------

        private void OnServerInfoChanged()
        {
            // Name and LocalDataFolder live in the application's data, so changing them saves the
            // application rather than server.xml.
            _application.Save();
        }

        /// <summary>
        /// Values match the Windows EXTENDED_NAME_FORMAT used by GetUserNameEx; only NameDisplay is
        /// used here.
        /// </summary>
        public enum EXTENDED_NAME_FORMAT
        {
            NameUnknown = 0,
            NameFullyQualifiedDN = 1,
            NameSamCompatible = 2,
            NameDisplay = 3,
            NameUniqueId = 4,
            NameCanonical = 7,
            NameUserPrincipal = 8,
            NameCanonicalEx = 9,
            NameServicePrincipal = 10,
            NameDnsDomain = 12
        }


        internal Garletor.ProjectApi.Implementation.Xml.SettingsGroup GetXmlDefaultSettingsGroupCopy()
        {
            return XmlServer.DefaultSettings.Copy();
        }

        #endregion

        #region User Management

        #region IServer Members

        public IUser GetUserById(String userId)
        {
            // Lookup ignores case. An unknown id creates a user record holding only UserId and
            // adds it to the XML, where it waits for a later Save.
            Garletor.ProjectApi.Implementation.Xml.User xmlUser = GetXmlUser(userId);

            if (xmlUser == null)
            {
                xmlUser = new Garletor.ProjectApi.Implementation.Xml.User();
                xmlUser.UserId = userId; 
                CreateOrUpdateUser(xmlUser);
            }

            // A new wrapper is built on every call, even for the same id.
            return Factory.CreateUser(this, xmlUser);
        }

        public abstract IUser[] Users { get; }

        public abstract IUser GetUserByLoginName(String loginName);

        public abstract IUser[] FreelanceUsers { get; }

        public IUser CurrentUser
        {
            // Builds a new wrapper on each read from whatever CurrentXmlUser holds at that moment.
            get { return Factory.CreateUser(this, CurrentXmlUser); }
        }

        /// <summary>
        /// Secur32 call: a nonzero return means success, and size holds the buffer length in
        /// characters on entry.
        /// </summary>
        [DllImport("Secur32.dll", CharSet = CharSet.Auto)]
        private static extern int GetUserNameEx(EXTENDED_NAME_FORMAT format, StringBuilder username, ref int size);

        public void GetParameters(out int val1, out int val2, out int val3, out int val4)
        {
            // Both calls only forward to the RunStatus instance, which also performs the license
            // check for project creation.
            _runStatus.GetParameters(out val1, out val2, out val3, out val4);
        }

        public void SetParameters(int val1, int val2, int val3, int val4)
        {
            _runStatus.SetParameters(val1, val2, val3, val4);
        }

        #endregion

        internal Garletor.ProjectApi.Implementation.Xml.User CurrentXmlUser
        {
            get { return _currentXmlUser; }
            set { _currentXmlUser = value; }
        }

        internal Garletor.ProjectApi.Implementation.Xml.User CreateOrUpdateUser(Garletor.ProjectApi.Implementation.Xml.User newXmlUser)
        {
            // Check for existing user in Users collection
            // If user exists replace with newXmlUser

            for (int userIndex = 0; userIndex < XmlServer.Users.Count; userIndex++)
            {
                // User ids match ignoring case, so "DOMAIN\User" replaces "domain\USER" at the
                // same index and keeps list order. Otherwise the record is appended; either way
                // the argument is returned.
                if (String.Compare(XmlServer.Users[userIndex].UserId, newXmlUser.UserId, true) == 0)
                {
                    XmlServer.Users[userIndex] = newXmlUser;
                    return newXmlUser;
                }
            }

            // No existing user found. Add new user to Users collection
            XmlServer.Users.Add(newXmlUser);
            return newXmlUser;
        }

        internal Garletor.ProjectApi.Implementation.Xml.User CreateCurrentWindowsUser()
        {
            Garletor.ProjectApi.Implementation.Xml.User xmlUser = new Garletor.ProjectApi.Implementation.Xml.User();
            // The id is always set. FullName comes from the display name on success, stays unset
            // if the call returns 0, and falls back to the id if the call throws, for example when
            // Secur32 cannot be loaded.
            xmlUser.UserId = GetCurrentWindowsUserId();
            try
            {
                int nameSize = 1024;
                var sb = new StringBuilder(nameSize);
                if (GetUserNameEx(EXTENDED_NAME_FORMAT.NameDisplay, sb, ref nameSize) != 0)
                {
                    xmlUser.FullName = sb.ToString();
                    xmlUser.Description = "";
                }
            }
            catch
            {
                xmlUser.FullName = xmlUser.UserId;
                xmlUser.Description = "";
            }

            // Stored through CreateOrUpdateUser, so any earlier record for this account is
            // replaced, not duplicated.
            return CreateOrUpdateUser(xmlUser);
        }

        internal string GetCurrentWindowsUserId()
        {
            // "DOMAIN\name" form, which the user lookups compare case-insensitively.
            return Environment.UserDomainName + @"\" + Environment.UserName;
        }

        internal IFileTypeInformation[] GetBuiltinFileTypes()
        {
            // A fixed list of eight built-in filters, created fresh on each call in this order.
            return (new List<IFileTypeInformation>()
            {
                Factory.CreateFileTypeInformation(this, FileFilterType.Filter.Xml),
                Factory.CreateFileTypeInformation(this, FileFilterType.Filter.Sgml),
                Factory.CreateFileTypeInformation(this, FileFilterType.Filter.Corel),
                Factory.CreateFileTypeInformation(this, FileFilterType.Filter.Idml),
                Factory.CreateFileTypeInformation(this, FileFilterType.Filter.RtfJson),
                Factory.CreateFileTypeInformation(this, FileFilterType.Filter.Office2010),
                Factory.CreateFileTypeInformation(this, FileFilterType.Filter.Office30),
                Factory.CreateFileTypeInformation(this, FileFilterType.Filter.Office22Text)
            }).ToArray();
        }

        internal Garletor.ProjectApi.Implementation.Xml.User GetXmlUser(String userId)
        {
            // Returns the first record whose id matches ignoring case, or null if none does.
            foreach (Garletor.ProjectApi.Implementation.Xml.User xmlUser in XmlServer.Users)
            {
                if (String.Compare(xmlUser.UserId, userId, true) == 0)
                {
                    return xmlUser;
                }
            }
            return null;
        }

        #endregion

        #region Lazy Load

        internal List<Project> ProjectsList
        {
            get
            {
                // Built once under the instance lock from the XML list items; the cached list is
                // returned directly, not as a copy.
                lock (this)
                {
                    if (_lazyProjectsList == null)
                    {
                        _lazyProjectsList = new List<Project>();
                        foreach (Garletor.ProjectApi.Implementation.Xml.ProjectListItem projectListItem in _xmlServer.Projects)
                        {
                            _lazyProjectsList.Add(Factory.CreateProject(this, projectListItem));
                        }
                    }
                    return _lazyProjectsList;
                }
            }
        }

        internal List<ProjectTemplate> ProjectTemplatesList
        {
            get
            {
                lock (this)
                {
                    if (_lazyProjectTemplatesList == null)
                    {
                        _lazyProjectTemplatesList = new List<ProjectTemplate>();
                        foreach (Garletor.ProjectApi.Implementation.Xml.ProjectTemplateListItem projectTemplateListItem in _xmlServer.ProjectTemplates)
                        {
                            _lazyProjectTemplatesList.Add(Factory.CreateProjectTemplate(this, projectTemplateListItem));
                        }
                    }
                    return _lazyProjectTemplatesList;
                }
            }
        }

        internal List<Customer> CustomerList
        {
            get
            {
                // This list is built from XmlServer.Customers, so it includes any entry already in
                // the XML when first read.
                lock (this)
                {
                    if (_lazyCustomerList == null)
                    {
                        _lazyCustomerList = new List<Customer>();
                        foreach (Garletor.ProjectApi.Implementation.Xml.Customer customer in XmlServer.Customers)
                        {
                            _lazyCustomerList.Add(Factory.CreateCustomer(this, customer));
                        }
                    }
                    return _lazyCustomerList;
                }
            }
        }

        /// <summary>
        /// Matches either the current user's id or the current Windows id, both ignoring case.
        /// CurrentUser is rebuilt from CurrentXmlUser on each call.
        /// </summary>
        internal bool IsCurrentUser(string userId)
        {
            // you can sign in with user id and windows user id. Both will
            // be fine. 
            return String.Compare(userId, CurrentUser.UserId, true) == 0 ||
                String.Compare(userId, GetCurrentWindowsUserId(), true) == 0;
        }
        #endregion
    }
}
