using System.IO;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common;


namespace Garletor.TranslationStudio.ProjectManagement
{
    /// <summary>
    /// Copies the shipped project templates into the user's template folder, overwriting them only
    /// once per product version change.
    /// </summary>
    public class DefaultProjectTemplateDeployer : IDefaultProjectTemplateDeployer
    {
        private const string ProjectTemplatesVersionId = "ProjectTemplates17";

        private readonly IStudio _studio;

        // Installation destination for ProjectTemplates files and folders:
        private static string ProjectTemplatesInstallationDirectory
        {
            get { return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ProjectTemplates"); }
        }

        public DefaultProjectTemplateDeployer(IStudio studio)
        {
            _studio = studio;
        }

        public void CopyDefaultProjectTemplates()
        {
            // ensure the destination folder exists before we start copying
            Directory.CreateDirectory(CommonPaths.DefaultProjectTemplatesLocation);

            // The stored value is the product version recorded on the previous run; it is compared
            // with the running version to decide whether to overwrite.
            var preRelease = _studio.VersionManager.GetVersion(ProjectTemplatesVersionId);
            var updateTemplates = preRelease != Application.ProductVersion;

            // existing templates are only overwritten when the product version has changed
            foreach (var filepath in Directory.GetFiles(ProjectTemplatesInstallationDirectory, "*" + FileTypes.TemplateFileExtension))
            {
                // copy the default if updating, or the file is missing
                var filename = Path.GetFileName(filepath);
                var destination = Path.Combine(CommonPaths.DefaultProjectTemplatesLocation, filename);
                // On an unchanged version, user edits to existing templates are kept and only
                // missing files are restored.
                if (updateTemplates || !File.Exists(destination))
                {
                    File.Copy(filepath, destination, true);
                }
            }

            // Recorded after copying, so if a copy throws, the next run still sees a version
            // change and overwrites again.
            _studio.VersionManager.SetVersion(ProjectTemplatesVersionId, Application.ProductVersion);
        }
    }
}
