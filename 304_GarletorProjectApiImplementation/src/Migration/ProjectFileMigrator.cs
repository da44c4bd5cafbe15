using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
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

        /// <summary>
        /// The file's document brought up to date when it is of an older version; else null, the stream back at
        /// its start (only the root's version is read).
        /// </summary>
        public static XDocument Migrate(Stream stream, string filePath)
        {
            Version version;
            bool current;
            using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { CloseInput = false }))
            {
                reader.MoveToContent();
                current = !Version.TryParse(reader.GetAttribute("Version"), out version) || version >= new Version(ProjectRepository.CurrentVersion);
            }
            stream.Position = 0;
            if (current)
            {
                return null;
            }

            XDocument document = XDocument.Load(stream, LoadOptions.SetLineInfo);
            XElement root = document.Root;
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
                    throw new ProjectApiException(string.Format(ErrorMessages.ProjectFileMigrator_NoConversion, filePath, version));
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
            return document;
        }
    }
}
