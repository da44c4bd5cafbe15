using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Garletor.ProjectApi.Implementation.Interfaces;

namespace Garletor.ProjectApi.Implementation.Repositories
{
    /// <summary>
    /// Keeps a project template in its template file.
    /// </summary>
    public class ProjectTemplateRepository : ConfigurationRepository, Garletor.ProjectApi.IProjectTemplateRepository
    {
        internal const string CurrentVersion = "4.0.0.0";

        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(Xml.ProjectTemplate));

        private Xml.ProjectTemplate _xmlTemplate;

        public ProjectTemplateRepository(IProjectPathUtil pathUtil) : base(pathUtil)
        {
        }

        internal Xml.ProjectTemplate XmlTemplate
        {
            get { return _xmlTemplate; }
        }

        public bool IsInitialized
        {
            get { return _xmlTemplate != null; }
        }

        public Guid ProjectTemplateGuid
        {
            get { return _xmlTemplate.Guid; }
        }

        /// <summary>
        /// The description of the template.
        /// </summary>
        public string Description
        {
            get { return _xmlTemplate.GeneralProjectTemplateInfo.Description; }
            set { _xmlTemplate.GeneralProjectTemplateInfo.Description = value; }
        }

        /// <summary>
        /// The file the template was loaded from, or is to be saved to.
        /// </summary>
        public string ProjectTemplateFilePath { get; set; }

        /// <summary>
        /// Reads the template file.
        /// </summary>
        public void Load(string projectTemplateFilePath, string localDataFolder)
        {
            if (!File.Exists(projectTemplateFilePath))
            {
                throw new ProjectApiException(string.Format(ErrorMessages.ProjectTemplate_FileNotFound, projectTemplateFilePath));
            }
            SetXml(ProjectXmlFile.Load<Xml.ProjectTemplate>(projectTemplateFilePath, Serializer));
            ProjectTemplateFilePath = projectTemplateFilePath;
            // A file that keeps no name: the template is named after its file.
            if (string.IsNullOrEmpty(_xmlTemplate.GeneralProjectTemplateInfo.Name))
            {
                _xmlTemplate.GeneralProjectTemplateInfo.Name = PathUtil.GetProjectNameFromFilePath(projectTemplateFilePath);
            }
        }

        /// <summary>
        /// Starts a new template with the given description and settings bundle.
        /// </summary>
        public void Load(string projectTemplateFilePath, string localDataFolder, string description,
            Guid settingsBundleGuid, IUser user, bool useDefaultFilterConfiguration)
        {
            Xml.ProjectTemplate xml = new Xml.ProjectTemplate
            {
                Guid = Guid.NewGuid(),
                Version = CurrentVersion,
                SettingsBundleGuid = settingsBundleGuid == Guid.Empty ? Guid.NewGuid() : settingsBundleGuid,
                GeneralProjectTemplateInfo = new Xml.GeneralProjectTemplateInfo
                {
                    Name = PathUtil.GetProjectNameFromFilePath(projectTemplateFilePath),
                    Description = description,
                    CreatedAt = DateTime.UtcNow,
                    CreatedBy = user == null ? null : user.UserId
                }
            };
            SetXml(xml);
            ProjectTemplateFilePath = projectTemplateFilePath;
        }

        /// <summary>
        /// Takes over the configuration of a project: language directions, cascade, termbases,
        /// analysis bands and settings.
        /// </summary>
        public void UpdateFromProject(IProject project, IProjectConfigurationRepository projectConfigurationRepository)
        {
            ConfigurationRepository source = (ConfigurationRepository)projectConfigurationRepository;
            Xml.ProjectConfiguration from = source.XmlConfigurationForCopy;
            _xmlTemplate.LanguageDirections = from.LanguageDirections.Select(ld => new Xml.LanguageDirection
            {
                Guid = Guid.NewGuid(),
                SettingsBundleGuid = ld.SettingsBundleGuid,
                SourceLanguageCode = ld.SourceLanguageCode,
                TargetLanguageCode = ld.TargetLanguageCode,
                CascadeItem = ld.CascadeItem,
                AutoSuggestDictionaries = ld.AutoSuggestDictionaries.ToList()
            }).ToList();
            _xmlTemplate.CascadeItem = from.CascadeItem;
            _xmlTemplate.TermbaseConfiguration = from.TermbaseConfiguration;
            _xmlTemplate.AnalysisBands = from.AnalysisBands.ToList();
            source.SettingsBundles.Save();
            _xmlTemplate.SettingsBundles = from.SettingsBundles.Where(b =>
                b.Guid == from.SettingsBundleGuid || from.LanguageDirections.Any(ld => ld.SettingsBundleGuid == b.Guid)).ToList();
            _xmlTemplate.SettingsBundleGuid = from.SettingsBundleGuid;
            DiscardData();
        }

        /// <summary>
        /// Makes the paths of file-based translation memories relative to the template again
        /// after a project's cascade was copied in.
        /// </summary>
        public void UpdateCascadeItems(IRelativePathManager projectPathManager)
        {
            ProjectCascadeItem cascade = CascadeItemConverter.ToObject(_xmlTemplate.CascadeItem, projectPathManager);
            _xmlTemplate.CascadeItem = CascadeItemConverter.ToXml(cascade, null);
        }

        /// <summary>
        /// Makes the paths of local termbases absolute, as the template has no folder of its own.
        /// </summary>
        public void UpdateTermbasePaths(IProject project)
        {
            if (_xmlTemplate.TermbaseConfiguration != null)
            {
                SetTermbaseConfiguration(GetTermbaseConfiguration(new RelativePathManager(project.LocalDataFolder, PathUtil)), null);
            }
        }

        public void Save(string projectTemplateFilePath)
        {
            SettingsBundles.Save();
            ProjectXmlFile.Save(projectTemplateFilePath, Serializer, _xmlTemplate);
            ProjectTemplateFilePath = projectTemplateFilePath;
        }

        /// <summary>
        /// Gives a new project the template's settings (the template bundle becomes the parent of
        /// nothing: its groups are copied into the project's own bundle) and one language direction
        /// for each of the template's that the project's languages allow.
        /// </summary>
        public void CopyProjectSettingsAndLanguageDirections(IProjectTemplate projectTemplate, IProject project)
        {
            if (projectTemplate == null)
            {
                throw new ArgumentNullException(nameof(projectTemplate));
            }
            if (project == null)
            {
                throw new ArgumentNullException(nameof(project));
            }
            CopySettings(projectTemplate.Settings, project.Settings);
            foreach (ILanguageDirection templateDirection in projectTemplate.LanguageDirections)
            {
                ILanguageDirection projectDirection = project.GetLanguageDirection(templateDirection.SourceLanguage, templateDirection.TargetLanguage);
                if (projectDirection != null)
                {
                    CopySettings(templateDirection.Settings, projectDirection.Settings);
                }
            }
        }

        private static void CopySettings(Garletor.Core.Settings.ISettingsBundle from, Garletor.Core.Settings.ISettingsBundle to)
        {
            if (from == null || to == null)
            {
                return;
            }
            foreach (string groupId in from.GetSettingsGroupIds())
            {
                to.GetSettingsGroup(groupId).ImportSettings(from.GetSettingsGroup(groupId));
            }
        }

        /// <summary>
        /// The entry of the template in the list of templates.
        /// </summary>
        internal Xml.ProjectTemplateListItem CreateListItem()
        {
            return CreateListItem(ProjectTemplateFilePath);
        }

        public void AssignNewGuid()
        {
            _xmlTemplate.Guid = Guid.NewGuid();
        }

        /// <summary>
        /// A template made for projects of the cloud.
        /// </summary>
        public bool IsCloudTemplate(IProjectTemplate projectTemplate)
        {
            return projectTemplate.Settings.GetSettingsGroup<ProjectSettings.ProjectSettings>().ProjectOrigin == ProjectTemplate.CloudProjectOrigin;
        }

        private void SetXml(Xml.ProjectTemplate xml)
        {
            if (xml.GeneralProjectTemplateInfo == null)
            {
                xml.GeneralProjectTemplateInfo = new Xml.GeneralProjectTemplateInfo();
            }
            _xmlTemplate = xml;
            XmlConfiguration = xml;
        }

        private Xml.ProjectTemplateListItem CreateListItem(string projectTemplateFilePath)
        {
            return new Xml.ProjectTemplateListItem
            {
                Guid = _xmlTemplate.Guid,
                ProjectTemplateFilePath = projectTemplateFilePath,
                ProjectTemplateInfo = _xmlTemplate.GeneralProjectTemplateInfo
            };
        }
    }
}
