using System;
using System.Collections.Generic;
using System.Xml.Linq;
using log4net;
using Garletor.ProjectApi.Implementation.Repositories;

namespace Garletor.ProjectApi.Implementation.Migration
{
    /// <summary>
    /// Brings a project, template or project list file of an older version up to the current one as it is
    /// read: the steps to the 2009 SP3 form (version 3.1), then, for projects and templates, the conversion
    /// to 2011 (version 4.0). A file of the current version, or without one, is left as it is.
    /// </summary>
    internal static class ProjectFileMigrator
    {
        private static readonly ILog _log = LogManager.GetLogger("ProjectApi.ProjectFileMigrator");

        public static void Migrate(XDocument document, string filePath)
        {
            XElement root = document.Root;
            string versionText = root == null ? null : (string)root.Attribute("Version");
            Version version;
            if (versionText == null || !Version.TryParse(versionText, out version) || version >= new Version(ProjectRepository.CurrentVersion))
            {
                return;
            }

            CascadeMigration cascadeMigration = new CascadeMigration();
            TermbaseConfigurationMigration termbaseMigration = new TermbaseConfigurationMigration();
            List<IMigration> migrations = new List<IMigration>
            {
                cascadeMigration,
                new FieldValueMigration(),
                new ProjectOrganizationIDMigration(),
                termbaseMigration,
                new ProjectTranslationMemoryTaskSettingsMigration(),
                new ServerConnectionManagerMigration(),
                new ServerConnectionInfoMigration(),
                new ServerOrganizationIDMigration()
            };
            string rootName = root.Name.LocalName;
            if (rootName == "Project" || rootName == "ProjectTemplate" || rootName == "PackageProject")
            {
                if (ProjectConverter.Conversion == null)
                {
                    throw new ProjectApiException(string.Format(ErrorMessages.ProjectFileMigrator_NoConversion, filePath, versionText));
                }
                migrations.Add(new Studio2011Migration { ProjectFilePath = filePath });
            }

            foreach (IMigration migration in migrations)
            {
                migration.Migrate(document, version);
            }
            if (cascadeMigration.CannotMigrateTranslationProvider)
            {
                _log.WarnFormat("Translation providers of [{0}] that are not file-based translation memories were left out.", filePath);
            }
            if (termbaseMigration.RemovedServerBasedTermbase)
            {
                _log.WarnFormat("Server-based termbases of [{0}] were left out.", filePath);
            }
            root.SetAttributeValue("Version", ProjectRepository.CurrentVersion);
        }
    }
}
