/*
 * Copies a sample folder from a temporary root into a projects folder through the samples manager
 * resolved from the common module's container. It then checks that the copied project was imported
 * and made current, that its language subfolder came along, and that the samples version was
 * recorded and saved. A second run over a missing folder must show the no-samples message. The job
 * service, message service and studio are set through static globals before the manager runs, and
 * the studio global is cleared afterwards.
 */
using System;
using System.IO;
using System.Threading;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.SetupWizard;
using Moq;
using Xunit;
using PlatformModule = Garletor.Desktop.Platform.PlatformModule;

namespace Garletor.TranslationStudio.Tests
{
	/// <summary>
	/// The setup wizard's samples manager, as the common layer's module registers it.
	/// </summary>
	[Collection("Global services")]
	public class SetupWizardTests
	{
		[Fact]
		public void SamplesAreCopiedWithTheirFoldersImportedAndTheFirstOpensOrAMessageSaysThereAreNone()
		{
			// A fresh GUID folder keeps runs apart; the finally block deletes the whole tree.
			var root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			var from = Path.Combine(root, "installed");
			var to = Path.Combine(root, "projects");
			var projectFile = "Sample" + FileTypes.ProjectFileExtension;
			Directory.CreateDirectory(Path.Combine(from, "Sample", "en-US"));
			File.WriteAllText(Path.Combine(from, "Sample", projectFile), "<Project />");
			File.WriteAllText(Path.Combine(from, "Sample", "en-US", "doc.txt"), "text");
			var platform = new SimpleInjectorContainerWrapper();
			new PlatformModule().Initialize(platform);
			GlobalServices.Context.RegisterService(platform.GetInstance<IJobService>());
			var messages = new Mock<IMessageService>();
			GlobalServices.Context.RegisterService(messages.Object, typeof(IMessageService));
			var versions = new Mock<IVersionManager>();
			StudioPlatform.Studio = Mock.Of<IStudio>(s => s.VersionManager == versions.Object);
			var imported = Mock.Of<IProject>();
			var projects = new Mock<IProjectManagementService>();
			// Import is set up only for the copied project file's path under the destination, so a
			// project copied anywhere else would not yield the imported project.
			projects.Setup(p => p.ProjectsProvider.ImportProject(Path.Combine(to, "Sample", projectFile))).Returns(imported);
			var opened = new ManualResetEventSlim();
			IProject current = null;
			projects.SetupSet(p => p.CurrentProject = It.IsAny<IProject>()).Callback<IProject>(p => { current = p; opened.Set(); });
			var container = new SimpleInjectorContainerWrapper();
			new TranslationStudioCommonModule().Initialize(container);
			container.Register(() => projects.Object);
			try
			{
				var samples = container.GetInstance<ISamplesManager>();
				samples.ExtractAndOpenSamples(null, "19.0", from, to);
				// The current project is set through the mocked setter, whose callback signals the
				// event; Wait returns false after a minute, which fails the assertion instead of
				// hanging.
				Assert.True(opened.Wait(TimeSpan.FromMinutes(1)));
				// The folder named none is never created, so this run finds no samples; Times.Once
				// below also shows that the first run did not show the message.
				samples.ExtractAndOpenSamples(null, "19.0", Path.Combine(root, "none"), to);

				Assert.Same(imported, current);
				Assert.Equal("text", File.ReadAllText(Path.Combine(to, "Sample", "en-US", "doc.txt")));
				versions.Verify(v => v.SetVersion(SamplesManager.SamplesVersionId, It.IsAny<string>()));
				versions.Verify(v => v.Save());
				messages.Verify(m => m.ShowInformation(StringResources.SamplesManager_NoSampleProjects), Times.Once());
			}
			finally
			{
				StudioPlatform.Studio = null;
				Directory.Delete(root, true);
			}
		}
	}
}
