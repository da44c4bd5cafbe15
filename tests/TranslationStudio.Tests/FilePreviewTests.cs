/*
 * Tests the cloud file preview in two ways. The first test sets up the common module's services in
 * a container and converts a text file with a PocoFilterManager. The manager uses the file types
 * of the plug-in registry that the constructor points at the build output. The test then reads the
 * bilingual document back through the Collector content handler. A file with an unknown extension
 * is also checked: the job cancels and shows a warning. The second test drives
 * TranslatableTasksHandler with mocks: the user picks Preview, an export task is created and the
 * cloud reports it failed. The open then must end false without any download.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Integration;
using Garletor.Tests;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Files.Preview;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using Xunit;

namespace Garletor.TranslationStudio.Tests
{
	/// <summary>
	/// The preview of a cloud file (the open file executer's translatable tasks handler shows it): the preview job
	/// converts the file with the file types the build's plug-ins declare, and the target shows a copy of the source.
	/// </summary>
	public class FilePreviewTests
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so the plug-in registry is set afresh before
		/// every test.
		/// </summary>
		public FilePreviewTests()
		{
			PluginManager.DefaultPluginRegistry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Programs.Bin));
		}

		[Fact]
		public void PreviewJobShowsTheFileWithItsSourceCopiedToTheTargetAndRefusesAFileNoTypeTakes()
		{
			var container = new SimpleInjectorContainerWrapper();
			// Initializing the module registers its services in the container, which then supplies
			// the bilingual document factory the job needs.
			new TranslationStudioCommonModule().Initialize(container);
			var documents = container.GetInstance<IBilingualDocumentFactory>();
			var manager = new PocoFilterManager(true);
			var messages = new Mock<IMessageService>();
			var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				var text = Path.Combine(folder, "a.txt");
				// Two sentences, a blank line and a second line give the text the segment checks
				// look for.
				File.WriteAllText(text, "Hello world. Good bye.\n\nSecond line\n");
				var job = new FilePreviewJobRequest(manager, text, new Language("en-US"), messages.Object, documents,
					NullLogger<FilePreviewJobRequest>.Instance);
				var context = new Mock<IJobExecutionContext>();

				job.Execute(context.Object);

				// A successful conversion never cancels and reports progress of 100.
				context.Verify(c => c.Cancel(), Times.Never);
				context.Verify(c => c.ReportProgress(100));
				Assert.Equal(manager.FindFileTypeDefinition(new Garletor.FileTypeSupport.Framework.FileTypeDefinitionId("RegEx v 1.0.0.0"))
					.FileTypeInformation.FileTypeName.ToString(), job.FileTypeName);
				var pairs = Read(job.BilingualDocument).SelectMany(p => p.SegmentPairs).ToList();
				Assert.Contains(pairs, p => p.Source.ToString().Contains("Hello world."));
				Assert.Contains(pairs, p => p.Source.ToString().Contains("Second line"));
				// Every pair's target text equals its source text, showing the source was copied
				// into the target.
				Assert.All(pairs, p => Assert.Equal(p.Source.ToString(), p.Target.ToString()));
				Assert.Equal("en-US", job.BilingualDocument.DocumentProperties.SourceLanguage.IsoAbbreviation);

				// No file type takes the .unknown extension, so this job cancels and shows the
				// invalid-file warning.
				var unknown = Path.Combine(folder, "a.unknown");
				File.WriteAllText(unknown, "Hello");
				var refused = new FilePreviewJobRequest(manager, unknown, new Language("en-US"), messages.Object, documents,
					NullLogger<FilePreviewJobRequest>.Instance);
				var refusedContext = new Mock<IJobExecutionContext>();

				refused.Execute(refusedContext.Object);

				refusedContext.Verify(c => c.Cancel());
				messages.Verify(m => m.ShowWarning(Garletor.TranslationStudio.Common.StringResources.PreviewFile_Invalid));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public async System.Threading.Tasks.Task PreviewOfACloudFileWhoseExportFailsEndsWithoutAFile()
		{
			var project = new Mock<Garletor.ProjectApi.IProject>();
			var file = new Mock<Garletor.ProjectApi.ITranslatableFile>();
			file.Setup(f => f.Project).Returns(project.Object);
			var apiContext = new Mock<Garletor.BestMatchServiceStudioIntegration.Common.IApiContext>();
			apiContext.Setup(c => c.HasAccountLoggedIn).Returns(true);
			var selector = new Mock<Garletor.TranslationStudio.Api.Common.IManualTasksSelector>();
			// The selector reports one new manual task and empty lists for everything else, and
			// the dialog mock answers Preview as the chosen action.
			selector.Setup(s => s.GetNewTasks(It.IsAny<IList<Garletor.ProjectApi.ITranslatableFile>>(), It.IsAny<string>()))
				.Returns(new List<Garletor.ProjectApi.IManualTask> { new Mock<Garletor.ProjectApi.IManualTask>().Object });
			selector.Setup(s => s.GetTasksForAutoAccept(It.IsAny<IList<Garletor.ProjectApi.IManualTask>>(), It.IsAny<string>(), It.IsAny<Garletor.ProjectApi.IProject>()))
				.Returns(new List<Garletor.ProjectApi.IManualTask>());
			selector.Setup(s => s.GetAlreadyAcceptedTasksButNoFileDownloaded(It.IsAny<IList<Garletor.ProjectApi.ITranslatableFile>>(), It.IsAny<string>()))
				.Returns(new List<Garletor.ProjectApi.IManualTask>());
			selector.Setup(s => s.GetOtherUsersTaskFiles(It.IsAny<IList<Garletor.ProjectApi.ITranslatableFile>>(), It.IsAny<string>()))
				.Returns(new List<Garletor.ProjectApi.IProjectFile>());
			selector.Setup(s => s.GetGroupAcceptedTasks(It.IsAny<IList<Garletor.ProjectApi.ITranslatableFile>>()))
				.Returns(new List<Garletor.ProjectApi.IProjectFile>());
			var dialog = new Mock<Garletor.TranslationStudio.Common.Files.TaskActionDialog.ITaskActionDialogWrapper>();
			dialog.Setup(d => d.SelectedAction).Returns(Garletor.TranslationStudio.Common.Files.TaskActionDialog.TaskAction.Preview);
			var studioBff = new Mock<Garletor.ApiClientSdk.StudioBFF.IStudioBFFService>();
			// Creating the export task returns one item with id t1, and the monitor call reports
			// t1 as Failed.
			studioBff.Setup(s => s.CreateAutomaticTaskAsync("export", It.IsAny<Garletor.ApiClientSdk.StudioBFF.RequestModels.NewAutomaticTasksRequest>()))
				.ReturnsAsync(new Garletor.ApiClientSdk.StudioBFF.ResponseModels.CreatedTasksResponse { Items = new[] { new Garletor.ApiClientSdk.StudioBFF.Models.AutomaticTaskResponse { ExportTaskId = "t1" } } });
			// The cloud reports the export failed.
			studioBff.Setup(s => s.MonitorTasksAsync("export", It.IsAny<string[]>()))
				.ReturnsAsync(new Garletor.ApiClientSdk.StudioBFF.ResponseModels.TaskStatusesResponse { Items = new[] { new Garletor.ApiClientSdk.StudioBFF.Models.TaskStatusResponse { TaskId = "t1", Status = Garletor.ApiClientSdk.StudioBFF.Models.TaskStatus.Failed } } });
			var handler = new Garletor.TranslationStudio.Common.Files.TranslatableTasksHandler(studioBff.Object, dialog.Object, apiContext.Object,
				new Mock<IEventAggregator>().Object, new Mock<Garletor.ProjectApi.IFilesMetadataSettingsManager>().Object, new Mock<IMessageService>().Object,
				selector.Object, new Mock<Garletor.TranslationStudio.Common.Interfaces.ITranslatableHandlerHelper>().Object,
				new Mock<Garletor.Desktop.Platform.DispatcherWrapper.IApplicationDispatcher>().Object, new Mock<Garletor.Platform.Interfaces.SystemIO.IFile>().Object,
				new Mock<IUserSettingsService>().Object, new Mock<Garletor.TranslationStudio.Common.Files.Actions.ITranslatableTasksHandlerNotifier>().Object, new Mock<IJobService>().Object);

			// The call is not awaited at once, so it can be raced against a delay.
			var open = handler.HandleAvailableTasksAsync(new[] { file.Object });

			// WhenAny against a five-second delay catches a handler that never finishes after the
			// failed export: the winner must be the open task itself.
			Assert.Same(open, await System.Threading.Tasks.Task.WhenAny(open, System.Threading.Tasks.Task.Delay(5000)));
			// False means no file was opened, and DownloadFileAsync must never run because the
			// export did not succeed.
			Assert.False(await open);
			studioBff.Verify(s => s.DownloadFileAsync(It.IsAny<string>()), Times.Never);
		}

		/// <summary>
		/// The paragraph units of the document, as its content output hands them on.
		/// </summary>
		private static List<IParagraphUnit> Read(IBilingualDocument document)
		{
			var collector = new Collector();
			var parser = document.ContentOutput;
			// Setting Output sends each parsed unit to the collector. ParseNext is called until it
			// returns false, by which time all content has been handed over.
			parser.Output = collector;
			while (parser.ParseNext())
			{
			}
			return collector.ParagraphUnits;
		}

		private class Collector : AbstractBilingualContentHandler
		{
			public List<IParagraphUnit> ParagraphUnits { get; } = new List<IParagraphUnit>();

			public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
			{
				// Structure units are left out, so only units holding translatable content are
				// collected.
				if (!paragraphUnit.IsStructure)
				{
					ParagraphUnits.Add(paragraphUnit);
				}
			}
		}
	}
}
