/*
 * Exercises a project's package round trip and its failure cases through ProjectApi helpers. Each
 * helper has its own temporary folder, so a sender and a receiver can stand for two installations.
 * The sender's provider gets an Operations factory, so the wizard's job request can resolve the
 * package creation operation for the project. The receiver imports the package, edits the file and
 * builds a return package from a package project that carries the received project's and file's
 * guids. The sender's import of that return package is then expected to update the original
 * project. Two further tests cover the licence check on package projects and a return package
 * whose project guid no provider knows.
 */
using System;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.Operations;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard;
using Moq;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// A project package made of a manual task of a project, opened as a project by its receiver, and the return
    /// package the receiver makes of it brought back into the project.
    /// </summary>
    public class PackageTests
    {
        /// <summary>The operations the program resolves by id; here the one the project package wizard's jobs run.</summary>
        class Operations : IProjectOperationFactory
        {
            /// <summary>
            /// The id only feeds the IsAllowed check: a new CreateProjectPackageOperation is made
            /// on every call. It is returned when it allows that id on the given project, and null
            /// otherwise.
            /// </summary>
            public IProjectOperation Resolve(string id, IProject project)
            {
                var operation = new CreateProjectPackageOperation();
                return operation.IsAllowed(project, id) ? operation : null;
            }
        }

        /// <summary>
        /// The return package can be matched to the sender's project because the receiver keeps the
        /// project and target file guids; assertions 65 and 67 check this before the return trip
        /// relies on it.
        /// </summary>
        [Fact]
        public void AProjectPackageOpensAsAProjectWhoseReturnPackageComesBackIntoTheProject()
        {
            // Two helpers mean two settings files and two data folders, so the receiver opens
            // nothing of the sender's. Disposing each deletes its folder.
            using (var sender = new ProjectApi())
            using (var receiver = new ProjectApi())
            {
                // The cast to the concrete provider gives the test ProjectOperationFactory,
                // Workflow and CreateUser, which the steps below use.
                var provider = (ProjectsProvider)sender.Open();
                // The factory is installed before the job runs at 56, since the job's operation is
                // resolved through it.
                provider.ProjectOperationFactory = new Operations();
                var project = provider.CreateNewProject(sender.ProjectFile("Book"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                var source = project.AddTranslatableFile(sender.WriteFile("intro.txt", "Hello"), "docs");
                // Single requires exactly one German target, since the project has one target
                // language and one source file.
                var target = project.SplitIntoTargetLanguage(new IProjectFile[] { source }, ProjectApi.German).Single();
                // The package name Book_de is also the file name built at 57, so the two must stay
                // equal.
                var packageData = new ProjectPackageData("Book_de")
                {
                    Comment = "For Anna",
                    DueDate = DateTime.MaxValue,
                    AssignToUser = provider.CreateUser("anna", "Anna"),
                    ManualTaskTemplate = provider.Workflow.AddManualTaskTemplate("Translate", "Translate", null)
                };
                packageData.AddProjectFile(target);
                // TaskFiles holds the one file added at 49, and Single fails if AddProjectFile
                // adds more.
                packageData.TaskFiles.Single().FilePurpose = FilePurpose.WorkFile;
                // The mock sets up only Project and TargetFolder; Moq returns defaults for any
                // other member the job reads.
                var wizardData = new Mock<ICreateProjectPackageWizardData>();
                wizardData.Setup(d => d.Project).Returns(project);
                wizardData.Setup(d => d.TargetFolder).Returns(sender.Folder);

                // The job the project package wizard runs for each package: it runs the project's package creation.
                new CreateProjectPackageJobRequest(wizardData.Object, packageData).Execute(Mock.Of<IJobExecutionContext>());
                var package = Path.Combine(sender.Folder, "Book_de" + FileTypes.ProjectPackageFileExtension);
                Assert.True(File.Exists(package));

                // Open builds a fresh Application over the receiver's own settings file, as a
                // second installation would.
                var import = receiver.Open().ImportProjectPackage(package);
                import.Start();
                Assert.Equal(PackageStatus.Completed, import.Status);
                var received = import.Project;
                Assert.True(received.IsImported);
                // The received project keeps the sender's project guid, which the return package
                // at 73 passes back.
                Assert.Equal(project.Guid, received.Guid);
                var receivedTarget = (ITranslatableFile)received.GetProjectFiles(ProjectApi.German).Single();
                Assert.Equal(target.Guid, receivedTarget.Guid);
                Assert.Equal("Hello", File.ReadAllText(receivedTarget.LocalFilePath));
                Assert.Equal("anna", received.ManualTasks.Single().AssignedTo.UserId);
                // The receiver's project records its import operation, and the package file is
                // still expected to exist.
                Assert.True(received.ProjectPackageImportOperations.Single().PackageExists);

                // Overwriting the received file with Hallo stands in for the receiver's
                // translation; assertion 85 expects this text on the sender's side.
                File.WriteAllText(receivedTarget.LocalFilePath, "Hallo");
                // The last argument is the received project's guid, by which the sender's provider
                // finds the project to update; a fresh guid makes the import fail, as the last
                // test shows.
                var returnProject = ((ILocalProjectServer)import.Project.ProjectsProvider).CreatePackageProject(received.Name, PackageType.ReturnPackage,
                    ProjectApi.English, Path.Combine(receiver.Folder, "return"), received.Guid);
                // The file keeps the received file's guid, folder and file type id, so the return
                // maps onto the sender's German target file.
                returnProject.AddTranslatableFile(receivedTarget.LocalFilePath, receivedTarget.FolderInProject, ProjectApi.German, receivedTarget.Guid,
                    receivedTarget.FileTypeDefinitionId, null, null);
                // The manual task goes in with its files; assertion 86 expects the sender's copy
                // of the task to be completed by the return.
                returnProject.AddManualTask(received.ManualTasks.Single(), received.ManualTasks.Single().Files, null);
                var returnPackage = Path.Combine(receiver.Folder, "Book_de" + FileTypes.ReturnPackageFileExtension);
                returnProject.CreatePackage(returnPackage);

                var returned = provider.ImportReturnPackage(returnPackage);
                returned.Start();
                Assert.Equal(PackageStatus.Completed, returned.Status);
                // Assert.Same expects the sender's existing project instance to be updated rather
                // than a new project object.
                Assert.Same(project, returned.Project);
                Assert.Equal("Hallo", File.ReadAllText(project.GetProjectFiles(ProjectApi.German).Single().LocalFilePath));
                Assert.Equal(TaskStatus.Completed, project.ManualTasks.Single().Status);
            }
        }

        /// <summary>
        /// A target file whose native translation was generated after its bilingual version goes into the package as
        /// the bilingual version, which the receiver translates.
        /// </summary>
        [Fact]
        public void AProjectPackageHoldsTheBilingualTargetFileNotTheNativeFileGeneratedFromIt()
        {
            using (var sender = new ProjectApi())
            using (var receiver = new ProjectApi())
            {
                var provider = (ProjectsProvider)sender.Open();
                provider.ProjectOperationFactory = new Operations();
                var project = provider.CreateNewProject(sender.ProjectFile("Book"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                var source = project.AddTranslatableFile(sender.WriteFile("intro.txt", "Hello"), "docs");
                // The cast gives UploadNewVersion, which the plain project file interface doesn't
                // have here.
                var target = (ITranslatableFile)project.SplitIntoTargetLanguage(new IProjectFile[] { source }, ProjectApi.German).Single();
                // The bilingual version is uploaded first and the native file second. That makes
                // the native file the newest version, which is the case the test's name describes.
                target.UploadNewVersion(sender.WriteFile("intro.txt.sdlxliff", "<xliff>Hallo</xliff>"), null);
                target.UploadNewVersion(sender.WriteFile("intro.txt", "Hallo"), null);
                var packageData = new ProjectPackageData("Book_de") { DueDate = DateTime.MaxValue, AssignToUser = provider.CreateUser("anna", "Anna"),
                    ManualTaskTemplate = provider.Workflow.AddManualTaskTemplate("Translate", "Translate", null) };
                packageData.AddProjectFile(target);
                var wizardData = new Mock<ICreateProjectPackageWizardData>();
                wizardData.Setup(d => d.Project).Returns(project);
                wizardData.Setup(d => d.TargetFolder).Returns(sender.Folder);

                new CreateProjectPackageJobRequest(wizardData.Object, packageData).Execute(Mock.Of<IJobExecutionContext>());
                var import = receiver.Open().ImportProjectPackage(Path.Combine(sender.Folder, "Book_de" + FileTypes.ProjectPackageFileExtension));
                import.Start();

                // The received German file is expected to be the bilingual file with its xliff
                // text, not the native Hallo file uploaded last.
                var receivedTarget = import.Project.GetProjectFiles(ProjectApi.German).Single();
                Assert.EndsWith("intro.txt.sdlxliff", receivedTarget.LocalFilePath);
                Assert.Equal("<xliff>Hallo</xliff>", File.ReadAllText(receivedTarget.LocalFilePath));
            }
        }

        /// <summary>
        /// The same package project is opened twice, once without the licence check and once with
        /// it.
        /// </summary>
        [Fact]
        public void APackageThatGrantsNoLicenceIsNotOpenedWhereTheLicenceNeedsItsGrant()
        {
            using (var api = new ProjectApi())
            {
                var provider = (ILocalProjectServer)api.Open();
                // The package project gets a new random guid, since no existing project is
                // involved.
                var packageProject = provider.CreatePackageProject("Book", PackageType.ProjectPackage, ProjectApi.English, Path.Combine(api.Folder, "package"), System.Guid.NewGuid());
                packageProject.AddTranslatableFile(api.WriteFile("intro.txt", "Hello"), "", ProjectApi.English, System.Guid.NewGuid(), null, null, null);
                var package = Path.Combine(api.Folder, "Book" + FileTypes.ProjectPackageFileExtension);
                packageProject.CreatePackage(package);

                // Opening without the second argument is expected to succeed and to give back the
                // packed file's text.
                Assert.Equal("Hello", File.ReadAllText(provider.OpenPackageProject(package).GetTranslatableFiles().Single().LocalFilePath));
                // With the second argument true, opening is expected to throw
                // PackageLicenseCheckFailedException, since this package grants no licence.
                Assert.Throws<PackageLicenseCheckFailedException>(() => provider.OpenPackageProject(package, true));
            }
        }

        [Fact]
        public void AReturnPackageOfAProjectTheProviderDoesNotHaveFailsAndChangesNothing()
        {
            using (var api = new ProjectApi())
            {
                var provider = api.Open();
                // The guid is new and random, so no project in this provider can match the return
                // package.
                var returnProject = ((ILocalProjectServer)provider).CreatePackageProject("Elsewhere", PackageType.ReturnPackage, ProjectApi.English,
                    Path.Combine(api.Folder, "return"), System.Guid.NewGuid());
                returnProject.AddTranslatableFile(api.WriteFile("intro.txt", "Hallo"), "", ProjectApi.German, System.Guid.NewGuid(), null, null, null);
                var returnPackage = Path.Combine(api.Folder, "Elsewhere" + FileTypes.ReturnPackageFileExtension);
                returnProject.CreatePackage(returnPackage);

                var returned = provider.ImportReturnPackage(returnPackage);
                returned.Start();

                // The failed import is expected to report one error and to leave Project null, so
                // nothing in the provider is touched.
                Assert.Equal(PackageStatus.Failed, returned.Status);
                Assert.Equal(1, returned.Result.ErrorCount);
                Assert.Null(returned.Project);
            }
        }
    }
}
