using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.Integration;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi.Implementation.Interfaces;
using Garletor.ProjectApi.Implementation.Repositories;
using Garletor.ProjectApi.Implementation.Server;
using Garletor.ProjectApi.Server;
using Language = Garletor.Core.Globalization.Language;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// The projects, project templates, users and customers of one data folder, listed in the
    /// projects file of that folder. New projects go in folders of the data folder's projects
    /// folder, each with its project file.
    /// </summary>
    public class ProjectsProvider : IProjectsProvider, ILocalProjectServer, ICustomerProvider
    {
        internal const string ProjectsFileName = "projects.xml";
        internal const string CurrentVersion = "4.0.0.0";
        private const string ProjectsFolderName = "Projects";
        private const string TemplatesFolderName = "Project Templates";
        private const string TemporaryPackagesFolderName = "ProjectPackages";

        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(Xml.ProjectServer));

        private readonly Application _application;
        private readonly IServerEvents _serverEvents;
        private readonly ProjectPathUtil _pathUtil = new ProjectPathUtil();
        private readonly Xml.ProjectServer _xml;
        private readonly UserProvider _userProvider;
        private readonly Workflow _workflow;
        private readonly List<Project> _projects = new List<Project>();
        private readonly List<ProjectTemplate> _projectTemplates = new List<ProjectTemplate>();
        private readonly List<string> _temporaryFolders = new List<string>();
        private string _localDataFolder;
        private IFileTypeManager _fileTypeManager;

        internal ProjectsProvider(Application application, string localDataFolder, IServerEvents serverEvents)
        {
            _application = application;
            _localDataFolder = localDataFolder;
            _serverEvents = serverEvents;
            string filePath = ProjectsFilePath;
            _xml = File.Exists(filePath) ? ProjectXmlFile.Load<Xml.ProjectServer>(filePath, Serializer) : new Xml.ProjectServer { Version = CurrentVersion };
            if (_xml.Workflow == null)
            {
                _xml.Workflow = new Xml.Workflow { Guid = Guid.NewGuid() };
            }
            _userProvider = new UserProvider(_xml.Users);
            _workflow = new Workflow(_xml.Workflow);
            foreach (Xml.ProjectListItem item in _xml.Projects)
            {
                ProjectRepository repository = new ProjectRepository(_pathUtil.MakeAbsolutePath(item.ProjectFilePath, _localDataFolder), _pathUtil);
                if (!File.Exists(repository.ProjectFilePath))
                {
                    // A project whose file is gone stays listed with what the list holds of it.
                    repository.SetXml(new Xml.Project { Guid = item.Guid, GeneralProjectInfo = item.ProjectInfo });
                    repository.IsFileGone = true;
                }
                _projects.Add(new Project(this, repository));
            }
            foreach (Xml.ProjectTemplateListItem item in _xml.ProjectTemplates)
            {
                item.ProjectTemplateFilePath = _pathUtil.MakeAbsolutePath(item.ProjectTemplateFilePath, _localDataFolder);
                _projectTemplates.Add(new ProjectTemplate(this, new ProjectTemplateRepository(_pathUtil), item));
            }
        }

        #region Parts supplied by the host

        /// <summary>
        /// The file type manager of the file-type framework that the projects read their files
        /// with: the one the host hands over, else the framework's manager of the file types the
        /// installed plug-ins declare.
        /// </summary>
        public IFileTypeManager FileTypeManager
        {
            get { return _fileTypeManager ?? (_fileTypeManager = new PocoFilterManager(true)); }
            set { _fileTypeManager = value; }
        }

        /// <summary>
        /// Resolves the operations projects run through <see cref="IProject.ExecuteOperation"/>;
        /// without one no operation is available.
        /// </summary>
        public IProjectOperationFactory ProjectOperationFactory { get; set; }

        /// <summary>
        /// Renders task reports in formats other than their XML; with none, reports are saved as
        /// XML only.
        /// </summary>
        public Func<IReport, string, ReportFormat, byte[]> ReportRenderer { get; set; }

        /// <summary>
        /// The formats <see cref="ReportRenderer"/> renders.
        /// </summary>
        public ReportFormat[] ReportFormats { get; set; } = new ReportFormat[0];

        #endregion

        public IApplication Application
        {
            get { return _application; }
        }

        public IServerEvents ServerEvents
        {
            get { return _serverEvents; }
        }

        public IProjectPathUtil PathUtil
        {
            get { return _pathUtil; }
        }

        public string LocalDataFolder
        {
            get { return _localDataFolder; }
            set
            {
                _localDataFolder = value;
                Save();
            }
        }

        internal string ProjectsFilePath
        {
            get { return Path.Combine(_localDataFolder, ProjectsFileName); }
        }

        internal Workflow WorkflowImpl
        {
            get { return _workflow; }
        }

        public IWorkflow Workflow
        {
            get { return _workflow; }
        }

        #region Users and customers

        public IUserProvider UserProvider
        {
            get { return _userProvider; }
        }

        public IUser GetUserById(string userId)
        {
            return _userProvider.GetUserById(userId);
        }

        public IUser CurrentUser
        {
            get { return _userProvider.CurrentUser; }
        }

        public IUser[] Users
        {
            get { return _userProvider.Users; }
        }

        public IUser CreateUser(string userId, string fullName)
        {
            return _userProvider.CreateUser(userId, fullName);
        }

        public void DeleteUser(IUser user)
        {
            _userProvider.DeleteUser(user);
        }

        public ICustomer[] Customers
        {
            get { return _xml.Customers.Select(c => (ICustomer)new Customer(c)).ToArray(); }
        }

        public ICustomer AddCustomer(string name, string email)
        {
            return AddCustomer(Guid.NewGuid(), name, email);
        }

        /// <summary>
        /// Adds a customer under the given id; a name the provider already has is refused.
        /// </summary>
        public ICustomer AddCustomer(Guid guid, string name, string email)
        {
            if (_xml.Customers.Any(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ProjectApiException(string.Format(ErrorMessages.Customer_AlreadyExists, name));
            }
            Xml.Customer xml = new Xml.Customer { Guid = guid, Name = name, Email = email };
            _xml.Customers.Add(xml);
            return new Customer(xml);
        }

        /// <summary>
        /// The provider keeps its customers itself.
        /// </summary>
        public ICustomerProvider CustomerProvider
        {
            get { return this; }
        }

        public ICustomer GetCustomer(Guid customerGuid)
        {
            return Customers.FirstOrDefault(c => c.Guid == customerGuid);
        }

        public ICustomer GetCustomerByName(string name)
        {
            return Customers.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public void RemoveCustomer(ICustomer customer)
        {
            _xml.Customers.RemoveAll(c => c.Guid == customer.Guid);
        }

        #endregion

        #region Projects

        public IProject GetProject(string projectName)
        {
            return _projects.FirstOrDefault(p => string.Equals(p.Name, projectName, StringComparison.OrdinalIgnoreCase));
        }

        public IProject GetProject(Guid projectGuid)
        {
            return _projects.FirstOrDefault(p => p.Guid == projectGuid);
        }

        public IProject[] MyProjects
        {
            get
            {
                string me = CurrentUser.UserId;
                return _projects.Where(p => p.CreatedBy != null && string.Equals(p.CreatedBy.UserId, me, StringComparison.OrdinalIgnoreCase)).Cast<IProject>().ToArray();
            }
        }

        public IProject[] ActiveProjects
        {
            get { return GetActiveProjects(); }
        }

        public IProject[] GetActiveProjects()
        {
            return _projects.Where(p => p.Status != ProjectStatus.Completed && p.Status != ProjectStatus.Archived).Cast<IProject>().ToArray();
        }

        public IProject[] CompletedProjects
        {
            get { return _projects.Where(p => p.Status == ProjectStatus.Completed).Cast<IProject>().ToArray(); }
        }

        public IProject[] GetProjectsDueBefore(DateTime before)
        {
            return _projects.Where(p => p.DueDate < before).Cast<IProject>().ToArray();
        }

        public IManualTask[] GetManualTasksDueBefore(DateTime before)
        {
            return _projects.SelectMany(p => p.ManualTasks).Where(t => t.DueDate < before).ToArray();
        }

        /// <summary>
        /// Creates a project in the folder; without a template it starts with default settings.
        /// </summary>
        public IProject CreateNewProject(string projectName, Language sourceLanguage, Language[] targetLanguages, IProjectTemplate projectTemplate, string localDataFolder)
        {
            return CreateProject(projectName, sourceLanguage, targetLanguages, (ProjectTemplate)projectTemplate, null, localDataFolder);
        }

        public IProject CreateNewProject(string projectName, Language sourceLanguage, Language[] targetLanguages, IProject referenceProject, string localDataFolder)
        {
            Util.CheckArgumentNotNull("referenceProject", referenceProject);
            return CreateProject(projectName, sourceLanguage, targetLanguages, null, (Project)referenceProject, localDataFolder);
        }

        public IProject CreateNewProject(string projectFilePath, Language sourceLanguage, Language targetLanguage, IProjectTemplate projectTemplate)
        {
            return CreateNewProject(projectFilePath, sourceLanguage, new[] { targetLanguage }, projectTemplate);
        }

        public IProject CreateNewProject(string projectFilePath, Language sourceLanguage, Language targetLanguage, IProject referenceProject)
        {
            return CreateNewProject(projectFilePath, sourceLanguage, new[] { targetLanguage }, referenceProject);
        }

        public IProject CreateNewProject(string projectFilePath, Language sourceLanguage, IProjectTemplate projectTemplate)
        {
            return CreateNewProject(projectFilePath, sourceLanguage, new Language[0], projectTemplate);
        }

        public IProject CreateNewProject(string projectFilePath, Language sourceLanguage, IProject referenceProject)
        {
            return CreateNewProject(projectFilePath, sourceLanguage, new Language[0], referenceProject);
        }

        /// <summary>
        /// A project file named after a file beside it (the file's name, then the project's languages, as the project
        /// made for a file opened from disk is named) makes a project in place: it works on the file where it is, and
        /// its folder need not be empty. Any other project's folder must be empty.
        /// </summary>
        private IProject CreateNewProject(string projectFilePath, Language sourceLanguage, Language[] targetLanguages, IProjectTemplate projectTemplate)
        {
            return CreateProject(_pathUtil.GetProjectNameFromFilePath(projectFilePath), sourceLanguage, targetLanguages,
                (ProjectTemplate)projectTemplate, null, Path.GetDirectoryName(projectFilePath), inPlace: IsInPlaceFolder(projectFilePath));
        }

        private IProject CreateNewProject(string projectFilePath, Language sourceLanguage, Language[] targetLanguages, IProject referenceProject)
        {
            return CreateProject(_pathUtil.GetProjectNameFromFilePath(projectFilePath), sourceLanguage, targetLanguages,
                null, (Project)referenceProject, Path.GetDirectoryName(projectFilePath), inPlace: IsInPlaceFolder(projectFilePath));
        }

        private static bool IsInPlaceFolder(string projectFilePath)
        {
            string folder = Path.GetDirectoryName(projectFilePath);
            string projectName = Path.GetFileNameWithoutExtension(projectFilePath);
            return Directory.Exists(folder) && Directory.GetFiles(folder)
                .Any(file => projectName.StartsWith(Path.GetFileName(file) + ".", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Creates a project in the folder over a repository made by the caller (a cloud project's repository
        /// names the project's id, files and tasks); the repository's project file goes in the folder.
        /// </summary>
        public IProject CreateNewProject(IProjectRepository projectRepository, string projectName, Language sourceLanguage, Language[] targetLanguages, IProjectTemplate projectTemplate, string localDataFolder)
        {
            Util.CheckArgumentNotNull("projectRepository", projectRepository);
            return CreateProject(projectName, sourceLanguage, targetLanguages, (ProjectTemplate)projectTemplate, null, localDataFolder, (ProjectRepository)projectRepository);
        }

        /// <summary>
        /// Creates a local project for a project of the cloud, with its name, languages and
        /// description.
        /// </summary>
        public IProject CreateNewProject(DetailedProject cloudProject, IProjectTemplate projectTemplate, string localDataFolder)
        {
            Util.CheckArgumentNotNull("cloudProject", cloudProject);
            Project project = CreateProject(cloudProject.Name, new Language(cloudProject.SourceLanguage),
                cloudProject.TargetLanguages.Select(l => new Language(l)).ToArray(), (ProjectTemplate)projectTemplate, null, localDataFolder);
            project.Description = cloudProject.Description;
            project.AccountId = cloudProject.AccountId;
            return project;
        }

        /// <summary>
        /// Creates a project in the folder: its language directions, and the configuration of
        /// the template or reference project it starts from.
        /// </summary>
        private Project CreateProject(string projectName, Language sourceLanguage, Language[] targetLanguages,
            ProjectTemplate template, Project referenceProject, string localDataFolder, ProjectRepository projectRepository = null, bool inPlace = false)
        {
            Util.CheckArgumentNotNull("projectName", projectName);
            Util.CheckArgumentNotNull("sourceLanguage", sourceLanguage);
            Util.CheckArgumentNotNull("targetLanguages", targetLanguages);
            Util.CheckArgumentNotNull("localDataFolder", localDataFolder);
            ValidateProjectName(projectName);
            if (targetLanguages.Any(l => Language.Equals(l, sourceLanguage)))
            {
                throw new ProjectApiException(string.Format(ErrorMessages.Project_TargetLanguageIsSourceLanguage, sourceLanguage.IsoAbbreviation));
            }
            if (!inPlace)
            {
                CheckProjectFolder(localDataFolder);
            }
            string projectFilePath = Path.Combine(localDataFolder, projectName + FileTypes.ProjectFileExtension);
            ProjectRepository repository = projectRepository ?? new ProjectRepository(projectFilePath, _pathUtil);
            repository.ChangeProjectFilePath(projectFilePath);
            repository.Create(projectName, sourceLanguage, CurrentUser.UserId);
            repository.XmlProject.GeneralProjectInfo.IsInPlace = inPlace;
            ProjectConfiguration from = (ProjectConfiguration)template ?? referenceProject;
            if (from != null)
            {
                from.WriteBack();
                CopyConfiguration(from, repository);
                if (template != null)
                {
                    repository.XmlProject.ProjectTemplateGuid = template.Guid;
                }
                else
                {
                    repository.XmlProject.ReferenceProjectGuid = referenceProject.Guid;
                }
            }
            Project project = new Project(this, repository);
            foreach (LanguageDirection languageDirection in project.LanguageDirectionList.ToArray())
            {
                if (!targetLanguages.Any(l => Language.Equals(l, languageDirection.TargetLanguage)))
                {
                    project.RemoveLanguageDirection(languageDirection);
                }
                else
                {
                    languageDirection.XmlLanguageDirection.SourceLanguageCode = sourceLanguage.IsoAbbreviation;
                }
            }
            foreach (Language targetLanguage in targetLanguages)
            {
                project.AddLanguageDirection(sourceLanguage, targetLanguage);
            }
            Directory.CreateDirectory(localDataFolder);
            AddProject(project);
            project.Save();
            return project;
        }

        /// <summary>
        /// Copies the configuration a template or project holds into a new project's XML, with
        /// new ids for its language directions and settings bundles.
        /// </summary>
        private static void CopyConfiguration(ProjectConfiguration from, ProjectRepository to)
        {
            Xml.ProjectConfiguration source = from.Repository.XmlConfigurationForCopy;
            Xml.Project target = to.XmlProject;
            Dictionary<Guid, Guid> mappedGuids = new Dictionary<Guid, Guid>();
            List<Guid> bundles = new List<Guid> { source.SettingsBundleGuid };
            bundles.AddRange(source.LanguageDirections.Select(ld => ld.SettingsBundleGuid));
            SettingsBundlesList copies = (SettingsBundlesList)from.Repository.SettingsBundles.Copy(bundles, mappedGuids);
            copies.Save();
            target.SettingsBundles = copies.XmlSettingsBundles;
            Guid projectBundle;
            target.SettingsBundleGuid = mappedGuids.TryGetValue(source.SettingsBundleGuid, out projectBundle) ? projectBundle : Guid.NewGuid();
            foreach (Xml.LanguageDirection languageDirection in source.LanguageDirections)
            {
                Guid bundle;
                target.LanguageDirections.Add(new Xml.LanguageDirection
                {
                    Guid = Guid.NewGuid(),
                    SettingsBundleGuid = mappedGuids.TryGetValue(languageDirection.SettingsBundleGuid, out bundle) ? bundle : Guid.NewGuid(),
                    SourceLanguageCode = languageDirection.SourceLanguageCode,
                    TargetLanguageCode = languageDirection.TargetLanguageCode,
                    CascadeItem = languageDirection.CascadeItem,
                    AutoSuggestDictionaries = languageDirection.AutoSuggestDictionaries.ToList(),
                    AnalysisStatistics = new Xml.AnalysisStatistics(),
                    ConfirmationStatistics = new Xml.ConfirmationStatistics()
                });
            }
            target.CascadeItem = source.CascadeItem;
            target.TermbaseConfiguration = source.TermbaseConfiguration;
            target.AnalysisBands = source.AnalysisBands.ToList();
            target.InitialTaskTemplate = source.InitialTaskTemplate;
            target.ManualTaskTemplates = source.ManualTaskTemplates.ToList();
            to.DiscardData();
        }

        /// <summary>
        /// Adds an existing project file to the provider's list.
        /// </summary>
        public IProject ImportProject(string projectFilePath)
        {
            string fullPath = Path.GetFullPath(projectFilePath);
            Project existing = _projects.FirstOrDefault(p => string.Equals(Path.GetFullPath(p.ProjectFilePath), fullPath, StringComparison.OrdinalIgnoreCase));
            if (existing != null)
            {
                return existing;
            }
            ProjectRepository repository = new ProjectRepository(fullPath, _pathUtil);
            repository.Load();
            if (GetProject(repository.XmlProject.Guid) != null)
            {
                throw new ProjectApiException(string.Format(ErrorMessages.Project_AlreadyInList, repository.XmlProject.GeneralProjectInfo.Name));
            }
            Project project = new Project(this, repository);
            AddProject(project);
            Save();
            return project;
        }

        /// <summary>
        /// Throws when a new project can't be put in the folder: it must be empty or not exist.
        /// </summary>
        public void CheckProjectFolder(string projectFolder)
        {
            if (!_pathUtil.IsEmptyOrNonExistingDirectory(projectFolder))
            {
                throw new ProjectApiException(string.Format(ErrorMessages.Project_FolderNotEmpty, projectFolder));
            }
        }

        internal void ValidateProjectName(string projectName)
        {
            if (string.IsNullOrWhiteSpace(projectName) || projectName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                throw new ProjectApiException(string.Format(ErrorMessages.Project_InvalidName, projectName));
            }
        }

        /// <summary>
        /// The local files of the provider's projects that are the given file.
        /// </summary>
        public ITranslatableFile[] FindMatchingTranslatableFiles(string localFilePath)
        {
            string fullPath = Path.GetFullPath(localFilePath);
            return _projects.SelectMany(p => p.GetTranslatableFiles())
                .Where(f => f.LocalFilePath != null && string.Equals(Path.GetFullPath(f.LocalFilePath), fullPath, StringComparison.OrdinalIgnoreCase))
                .ToArray();
        }

        internal void AddProject(Project project)
        {
            if (!_projects.Contains(project))
            {
                _projects.Add(project);
            }
            UpdateListItem(project);
        }

        internal void RemoveProject(Project project)
        {
            _projects.Remove(project);
            _xml.Projects.RemoveAll(p => p.Guid == project.Guid);
            Save();
        }

        /// <summary>
        /// Brings the project's entry in the projects file up to date and writes the file.
        /// </summary>
        internal void UpdateListItem(Project project)
        {
            Xml.ProjectListItem item = _xml.Projects.FirstOrDefault(p => p.Guid == project.Guid);
            if (item == null)
            {
                item = new Xml.ProjectListItem { Guid = project.Guid };
                _xml.Projects.Add(item);
            }
            item.ProjectFilePath = _pathUtil.MakeRelativePath(project.ProjectFilePath, _localDataFolder);
            item.ProjectInfo = project.GeneralInfo;
            Save();
        }

        #endregion

        #region Project templates

        public IProjectTemplate[] ProjectTemplates
        {
            get { return _projectTemplates.Cast<IProjectTemplate>().ToArray(); }
        }

        public IProjectTemplate GetProjectTemplate(string projectTemplateName)
        {
            return _projectTemplates.FirstOrDefault(t => string.Equals(t.Name, projectTemplateName, StringComparison.OrdinalIgnoreCase));
        }

        public IProjectTemplate GetProjectTemplate(Guid projectTemplateGuid)
        {
            return _projectTemplates.FirstOrDefault(t => t.Guid == projectTemplateGuid);
        }

        /// <summary>
        /// Creates a template and writes it to the file.
        /// </summary>
        public IProjectTemplate CreateNewProjectTemplate(string name, string description, string projectTemplateFilePath)
        {
            if (GetProjectTemplate(name) != null)
            {
                throw new ProjectApiException(string.Format(ErrorMessages.ProjectTemplate_AlreadyExists, name));
            }
            ProjectTemplateRepository repository = new ProjectTemplateRepository(_pathUtil);
            repository.Load(projectTemplateFilePath, _localDataFolder, description, Guid.Empty, CurrentUser, true);
            Xml.ProjectTemplateListItem item = repository.CreateListItem();
            item.ProjectTemplateInfo.Name = name;
            ProjectTemplate template = new ProjectTemplate(this, repository, item);
            AddProjectTemplate(template);
            template.Save();
            return template;
        }

        /// <summary>
        /// Creates a template of the project's settings and language directions and writes it to the file; a template
        /// given no name is named after its file.
        /// </summary>
        public IProjectTemplate CreateNewProjectTemplate(string name, string projectTemplateFilePath, IProject project)
        {
            if (string.IsNullOrEmpty(name))
            {
                name = Path.GetFileNameWithoutExtension(projectTemplateFilePath);
            }
            IProjectTemplate template = CreateNewProjectTemplate(name, project.Description, projectTemplateFilePath);
            template.UpdateFromProject(project);
            template.Save();
            return template;
        }

        /// <summary>
        /// Creates a template in the provider's templates folder.
        /// </summary>
        public IProjectTemplate CreateProjectTemplate(string name)
        {
            string path = Path.Combine(Path.Combine(_localDataFolder, TemplatesFolderName), name + FileTypes.TemplateFileExtension);
            return CreateNewProjectTemplate(name, null, path);
        }

        public IProjectTemplate ImportProjectTemplate(string projectTemplateFilePath)
        {
            Guid guid = GetProjectTemplateGuid(projectTemplateFilePath);
            if (GetProjectTemplate(guid) != null)
            {
                throw new ProjectApiException(string.Format(ErrorMessages.ProjectTemplate_AlreadyImported, projectTemplateFilePath));
            }
            return ImportTemplate(projectTemplateFilePath, false);
        }

        /// <summary>
        /// Imports a template whose id the provider already knows: it replaces the known template,
        /// or, when <paramref name="overwrite"/> is not set, is added under a new id.
        /// </summary>
        public IProjectTemplate ImportDuplicateProjectTemplate(string projectTemplateFilePath, bool overwrite)
        {
            if (overwrite)
            {
                ProjectTemplate known = (ProjectTemplate)GetProjectTemplate(GetProjectTemplateGuid(projectTemplateFilePath));
                if (known != null)
                {
                    RemoveProjectTemplate(known);
                }
            }
            return ImportTemplate(projectTemplateFilePath, !overwrite);
        }

        public Guid GetProjectTemplateGuid(string projectTemplateFilePath)
        {
            ProjectTemplateRepository repository = new ProjectTemplateRepository(_pathUtil);
            repository.Load(projectTemplateFilePath, _localDataFolder);
            return repository.ProjectTemplateGuid;
        }

        private IProjectTemplate ImportTemplate(string projectTemplateFilePath, bool assignNewGuid)
        {
            ProjectTemplateRepository repository = new ProjectTemplateRepository(_pathUtil);
            repository.Load(projectTemplateFilePath, _localDataFolder);
            Xml.ProjectTemplateListItem item = repository.CreateListItem();
            if (assignNewGuid)
            {
                repository.AssignNewGuid();
                item.Guid = repository.ProjectTemplateGuid;
                repository.Save(projectTemplateFilePath);
            }
            ProjectTemplate template = new ProjectTemplate(this, repository, item);
            AddProjectTemplate(template);
            Save();
            return template;
        }

        internal void AddProjectTemplate(ProjectTemplate template)
        {
            _projectTemplates.Add(template);
            _xml.ProjectTemplates.RemoveAll(t => t.Guid == template.Guid);
            _xml.ProjectTemplates.Add(template.ListItem);
        }

        internal void RemoveProjectTemplate(ProjectTemplate template)
        {
            _projectTemplates.Remove(template);
            _xml.ProjectTemplates.RemoveAll(t => t.Guid == template.Guid);
            Save();
        }

        #endregion

        /// <summary>
        /// Writes the projects file, with paths inside the data folder kept relative to it.
        /// </summary>
        public void Save()
        {
            Xml.ProjectServer copy = new Xml.ProjectServer
            {
                Version = CurrentVersion,
                Projects = _xml.Projects,
                Users = _xml.Users,
                Customers = _xml.Customers,
                Workflow = _xml.Workflow,
                ProjectTemplates = _xml.ProjectTemplates.Select(t => new Xml.ProjectTemplateListItem
                {
                    Guid = t.Guid,
                    ProjectTemplateInfo = t.ProjectTemplateInfo,
                    ProjectTemplateFilePath = _pathUtil.MakeRelativePath(t.ProjectTemplateFilePath, _localDataFolder)
                }).ToList()
            };
            ProjectXmlFile.Save(ProjectsFilePath, Serializer, copy);
        }

        #region Packages and servers

        /// <summary>
        /// An import of the project package into a project of this provider, in the proposed
        /// folder or the projects folder; it runs when started.
        /// </summary>
        public IProjectPackageImport ImportProjectPackage(string packageFilename)
        {
            return ImportProjectPackage(packageFilename, null);
        }

        public IProjectPackageImport ImportProjectPackage(string packageFilename, string proposedProjectFolder)
        {
            return new ProjectPackageImport(this, packageFilename, proposedProjectFolder);
        }

        /// <summary>
        /// An import of the return package into the provider's project it was made for; it runs
        /// when started.
        /// </summary>
        public IReturnPackageImport ImportReturnPackage(string packageFilename)
        {
            return new ReturnPackageImport(this, packageFilename);
        }

        /// <summary>
        /// A new package project in the folder, with the id of the project it is made from, to
        /// which files and tasks are added before it is written into a package file.
        /// </summary>
        public IPackageProject CreatePackageProject(string name, PackageType packageType, Language sourceLanguage, string localDataFolder, Guid originalProjectGuid)
        {
            return CreatePackageProject(name, packageType, sourceLanguage, localDataFolder, originalProjectGuid, DateTime.Now, CurrentUser, null);
        }

        public IPackageProject CreatePackageProject(string name, PackageType packageType, Language sourceLanguage, string localDataFolder,
            Guid originalProjectGuid, DateTime projectCreatedAt, IUser projectCreatedBy)
        {
            return CreatePackageProject(name, packageType, sourceLanguage, localDataFolder, originalProjectGuid, projectCreatedAt, projectCreatedBy, null);
        }

        /// <summary>
        /// A new package project; with a project or template to start from, it has a copy of its
        /// configuration.
        /// </summary>
        internal PackageProject CreatePackageProject(string name, PackageType packageType, Language sourceLanguage, string localDataFolder,
            Guid originalProjectGuid, DateTime projectCreatedAt, IUser projectCreatedBy, ProjectConfiguration from)
        {
            Util.CheckArgumentNotNull("sourceLanguage", sourceLanguage);
            Util.CheckArgumentNotNull("localDataFolder", localDataFolder);
            ValidateProjectName(name);
            ProjectRepository repository = new ProjectRepository(Path.Combine(localDataFolder, name + FileTypes.ProjectFileExtension), _pathUtil);
            repository.SetXml(new Xml.PackageProject
            {
                Guid = originalProjectGuid == Guid.Empty ? Guid.NewGuid() : originalProjectGuid,
                Version = ProjectRepository.CurrentVersion,
                SourceLanguageCode = sourceLanguage.IsoAbbreviation,
                GeneralProjectInfo = new Xml.GeneralProjectInfo
                {
                    Name = name,
                    CreatedAt = projectCreatedAt.ToUniversalTime(),
                    CreatedBy = projectCreatedBy == null ? CurrentUser.UserId : projectCreatedBy.UserId,
                    Status = Xml.ProjectStatus.Started
                },
                Tasks = new Xml.ProjectTasks(),
                PackageOperations = new Xml.PackageOperations(),
                PackageGuid = Guid.NewGuid(),
                PackageType = packageType == PackageType.ReturnPackage ? Xml.PackageType.ReturnPackage : Xml.PackageType.ProjectPackage,
                PackageCreatedAt = DateTime.UtcNow,
                PackageCreatedBy = CurrentUser.UserId
            });
            if (from != null)
            {
                from.WriteBack();
                CopyConfiguration(from, repository);
            }
            if (projectCreatedBy != null)
            {
                repository.AddUser(projectCreatedBy);
            }
            Directory.CreateDirectory(localDataFolder);
            return new PackageProject(this, repository);
        }

        /// <summary>
        /// Unpacks the package into a temporary folder and opens its project. When the licence
        /// does not let packages be opened (<paramref name="licenseOverrideRequired"/>), the
        /// package must grant its receiver a licence.
        /// </summary>
        public IPackageProject OpenPackageProject(string packageFilePath)
        {
            return OpenPackageProject(packageFilePath, false);
        }

        public IPackageProject OpenPackageProject(string packageFilePath, bool licenseOverrideRequired)
        {
            Util.CheckArgumentNotNull("packageFilePath", packageFilePath);
            ProjectRepository repository = new ProjectRepository(PackageArchive.Extract(packageFilePath, CreateTemporaryFolder()), _pathUtil);
            repository.Load();
            if (!(repository.XmlProject is Xml.PackageProject))
            {
                throw new ProjectApiException(string.Format(ErrorMessages.Package_NotAPackage, packageFilePath));
            }
            PackageProject packageProject = new PackageProject(this, repository);
            if (licenseOverrideRequired && string.IsNullOrEmpty(packageProject.PackageLicenseInfo))
            {
                throw new PackageLicenseCheckFailedException(string.Format(ErrorMessages.Package_GrantsNoLicense, packageFilePath));
            }
            return packageProject;
        }

        /// <summary>
        /// A new folder for the files of a package while it is made or read.
        /// </summary>
        internal string CreateTemporaryFolder()
        {
            string folder = Path.Combine(Path.Combine(Path.GetTempPath(), TemporaryPackagesFolderName), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            lock (_temporaryFolders)
            {
                _temporaryFolders.Add(folder);
            }
            return folder;
        }

        /// <summary>
        /// Deletes the folders the provider made for packages.
        /// </summary>
        public void ClearLocalTemporaryFiles()
        {
            lock (_temporaryFolders)
            {
                foreach (string folder in _temporaryFolders.Where(Directory.Exists))
                {
                    Directory.Delete(folder, true);
                }
                _temporaryFolders.Clear();
            }
        }

        /// <summary>
        /// What keeps the provider's published projects in step with their servers; the program's server project
        /// service hands it to the provider. Without one the projects of this provider are local.
        /// </summary>
        public ICommuteServerManager CommuteServerManager { get; set; }

        /// <summary>
        /// The factory of the commute clients that reach project servers; the program's server project service hands
        /// it to the provider. Without one the provider opens no server project.
        /// </summary>
        public ICommuteClientFactory CommuteClientFactory { get; set; }

        /// <summary>
        /// An opening of the server's project into the local folder, as a published project of this provider; it runs
        /// when started.
        /// </summary>
        public IOpenServerProjectOperation OpenServerProject(Uri serverUri, Guid projectGuid, string localProjectFolder)
        {
            if (CommuteClientFactory == null || !CommuteClientFactory.SupportsServerUri(serverUri))
            {
                throw new NotSupportedException(ErrorMessages.ProjectsProvider_ServersNotSupported);
            }
            return new OpenServerProjectOperation(this, CommuteClientFactory, serverUri, projectGuid, localProjectFolder);
        }

        /// <summary>
        /// Brings each published project up to the latest package its server has of it.
        /// </summary>
        public void SynchronizeServerProjectInformation()
        {
            foreach (Project project in _projects.Where(p => p.IsPublished).ToList())
            {
                ((PublishProjectOperation)project.PublishProjectOperation).Synchronize();
            }
        }

        #endregion

        /// <summary>
        /// The default folder of a new project of the given name.
        /// </summary>
        internal string GetDefaultProjectFolder(string projectName)
        {
            return Path.Combine(Path.Combine(_localDataFolder, ProjectsFolderName), projectName);
        }
    }
}
