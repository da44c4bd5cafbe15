/*
 * Checks that the project management module registers its template deploy startup action, and how
 * that action behaves against a mocked file system and version store. The first run, with no
 * version on record, overwrites the user's copy of each shipped template and records and saves a
 * version. The second run, which reads that same version back, copies only the template the user
 * lacks and saves nothing.
 */
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common;
using Microsoft.Extensions.Logging;
using Moq;
using Xunit;
using PlatformModule = Garletor.Desktop.Platform.PlatformModule;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
    /// <summary>
    /// The project management module's startup action that deploys the shipped project templates among the user's.
    /// </summary>
    public class StartupActionsTests
    {
        [Fact]
        public void TheModulesTemplateDeployOverwritesTheUsersTemplatesOncePerVersionAndThenRestoresOnlyMissingOnes()
        {
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().Initialize(container);
            new ProjectManagementModule().Initialize(container);
            Assert.Contains(container.GetAllInstancesFor<IStudioStartupAction>(), action => action is DefaultProjectTemplateDeployOnStartup);

            // The shipped templates are the two named files in the folder beside the executable;
            // each one's user copy has the same file name in the default templates folder.
            var installed = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "ProjectTemplates");
            var shipped = new[] { "Prepare", "Translate" }.Select(name => Path.Combine(installed, name + FileTypes.TemplateFileExtension)).ToArray();
            var users = shipped.Select(path => Path.Combine(CommonPaths.DefaultProjectTemplatesLocation, Path.GetFileName(path))).ToArray();
            var directory = new Mock<IDirectory>();
            directory.Setup(d => d.GetFiles(installed, "*" + FileTypes.TemplateFileExtension)).Returns(shipped);
            var file = new Mock<IFile>();
            // Only the first user copy exists, so the second is the one missing on the later run.
            file.Setup(f => f.Exists(users[0])).Returns(true);
            var versions = new Mock<IVersionManager>();
            string recorded = null;
            // The version written under this key is captured, so the second run can be made to
            // read back the same value.
            versions.Setup(v => v.SetVersion("ProjectTemplates19", It.IsAny<string>())).Callback<string, string>((id, version) => recorded = version);
            var deploy = new DefaultProjectTemplateDeployOnStartup(versions.Object, directory.Object, file.Object,
                container.GetInstance<ILogger<DefaultProjectTemplateDeployOnStartup>>());

            // A new version: every shipped template replaces the user's, and the version is kept.
            deploy.Execute();
            file.Verify(f => f.Copy(shipped[0], users[0], true));
            file.Verify(f => f.Copy(shipped[1], users[1], true));
            versions.Verify(v => v.Load());
            Assert.False(string.IsNullOrEmpty(recorded));
            versions.Verify(v => v.Save());

            // The same version again: only the template the user lacks is copied.
            versions.Setup(v => v.GetVersion("ProjectTemplates19")).Returns(recorded);
            // Clearing recorded calls makes the checks below count only the second run.
            file.Invocations.Clear();
            versions.Invocations.Clear();
            deploy.Execute();
            // Its user copy exists, so it is not overwritten while the version is unchanged.
            file.Verify(f => f.Copy(shipped[0], users[0], It.IsAny<bool>()), Times.Never);
            file.Verify(f => f.Copy(shipped[1], users[1], true), Times.Once);
            versions.Verify(v => v.Save(), Times.Never);
        }
    }
}
