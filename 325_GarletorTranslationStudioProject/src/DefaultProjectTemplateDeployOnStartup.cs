/*
 * Startup action that copies the project template files from a ProjectTemplates folder beside the
 * executable into the default templates location. A stored version entry is compared with the
 * running product version. When they differ, every template overwrites its existing copy; when
 * they match, only missing templates are copied. The version entry is updated only after all
 * copies succeed, and any exception is logged so that startup continues.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.ProjectManagement
{
    class DefaultProjectTemplateDeployOnStartup : IStudioStartupAction
    {
        private const string ProjectTemplatesVersionId = "ProjectTemplates19";
        private readonly IVersionManager _versionManager;
        private readonly IDirectory _directory;
        private readonly IFile _file;
        private readonly ILogger<DefaultProjectTemplateDeployOnStartup> _log;

        private static string ProjectTemplatesInstallationDirectory =>
            Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ProjectTemplates");

        public DefaultProjectTemplateDeployOnStartup(
            IVersionManager versionManager,
            IDirectory directory,
            IFile file,
            ILogger<DefaultProjectTemplateDeployOnStartup> log)
        {
            _versionManager = versionManager;
            _directory = directory;
            _file = file;
            _log = log;
        }

        public void Execute()
        {
            try
            {
                // The target folder is created first so the copies below have somewhere to go.
                _directory.CreateDirectory(CommonPaths.DefaultProjectTemplatesLocation);

                _versionManager.Load();
                var lastProjectTemplatesVersion = _versionManager.GetVersion(ProjectTemplatesVersionId);
                // A mismatch means the product version changed since templates were last deployed,
                // so installed templates replace existing copies.
                var runCopy = lastProjectTemplatesVersion != Application.ProductVersion;
                var projectTemplates = _directory.GetFiles(ProjectTemplatesInstallationDirectory, "*" + FileTypes.TemplateFileExtension);

                // copy the templates from the installation folder
                foreach (string file in projectTemplates)
                {
                    var fileName = Path.GetFileName(file);
                    var projectTemplatePath = Path.Combine(@CommonPaths.DefaultProjectTemplatesLocation, fileName);
                    if (runCopy || !_file.Exists(projectTemplatePath))
                    {
                        _file.Copy(file, projectTemplatePath, true);
                    }
                }

                // Because the version is saved only after the loop, a failed copy jumps to the
                // catch first, and the next start still sees a mismatch and copies everything
                // again.
                if (!runCopy) return;
                _versionManager.SetVersion(ProjectTemplatesVersionId, Application.ProductVersion);
                _versionManager.Save();
            }
            catch (Exception e)
            {
                _log.LogError(e, "Failed to deploy default project templates on startup.");
            }

        }
    }
}
