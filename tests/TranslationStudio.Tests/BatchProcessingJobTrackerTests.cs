using System.ComponentModel;
using System.Reflection;
using System.Threading;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Moq;
using Xunit;
using PlatformModule = Garletor.Desktop.Platform.PlatformModule;

namespace Garletor.TranslationStudio.Tests
{
	/// <summary>
	/// The batch task jobs kept for the closing prompt, run by the platform's job service.
	/// </summary>
	public class BatchProcessingJobTrackerTests
	{
		/// <summary>
		/// Closing the main window (the platform's, with its form mocked) asks while a batch job runs; No keeps it open.
		/// </summary>
		[Fact]
		public void ClosingWarnsWhileABatchJobRunsAndNotOnceTheFinishedJobIsRemoved()
		{
			var container = new SimpleInjectorContainerWrapper();
			new PlatformModule().Initialize(container);
			// The window's form, its command bars' factory and telemetry, which the program's bootstrapper registers.
			var form = new Mock<IStudioWindowForm>();
			container.Register(() => form.Object, Garletor.Platform.Interfaces.DI.Lifestyle.Singleton);
			container.Register(() => new Mock<ITelemetryService>().Object, Garletor.Platform.Interfaces.DI.Lifestyle.Singleton);
			container.Register(() => new Mock<IInternalUIFactory>().Object, Garletor.Platform.Interfaces.DI.Lifestyle.Singleton);
			container.InitCollectionRegistration<IView>();
			// The platform's plug-ins folder beside its assemblies (here with no plug-ins), whose views the window shows.
			System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(Garletor.Versioning.StudioVersionService).Assembly.Location), "Plugins"));
			Garletor.Desktop.Platform.PluginManagement.StudioPluginManager.SetPluginRegistryAtAPI(container);
			var events = container.GetInstance<IEventAggregator>();
			var messages = new Mock<IMessageService>();
			messages.Setup(m => m.ShowYesNoWarning(It.IsAny<string>(), It.IsAny<string>())).Returns(Buttons.No);
			var tracker = new BatchProcessingJobTracker(events, messages.Object);
			// The program's start loads the window's views (none here), which hooks its form's closing.
			var window = container.GetInstance<IStudioWindow>();
			window.GetType().GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, null);
			var release = new ManualResetEventSlim();
			// The batch wizard's final page hands the tracker the compound job it schedules.
			var job = container.GetInstance<IJobService>().ScheduleCompoundJob("Batch", new IJobRequest[] { new JobRequest("Task", context => release.Wait(10000), finished => { }) });
			tracker.AddJob(job);
			var closing = new CancelEventArgs();
			form.Raise(f => f.Closing += null, closing);
			Assert.True(closing.Cancel);
			Assert.False(window.IsClosing);

			release.Set();
			for (int i = 0; i < 1200 && !job.IsFinished; i++)
			{
				System.Windows.Forms.Application.DoEvents();
				Thread.Sleep(50);
			}
			Assert.Equal(JobStatus.Completed, job.Status);
			tracker.RemoveFinishedJobs();
			closing = new CancelEventArgs();
			form.Raise(f => f.Closing += null, closing);
			Assert.False(closing.Cancel);
			messages.Verify(m => m.ShowYesNoWarning(It.IsAny<string>(), It.IsAny<string>()), Times.Once());
		}
	}
}
