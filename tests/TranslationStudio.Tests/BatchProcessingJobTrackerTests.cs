/*
 * Checks that BatchProcessingJobTracker, fed through the platform's event aggregator, cancels
 * closing while a tracked batch job is running. It lets closing go ahead once the job has
 * completed and RemoveFinishedJobs has dropped it. The job blocks on a ManualResetEventSlim until
 * the test releases it, so the first closing prompt is certain to find it still running.
 */
using System.ComponentModel;
using System.Threading;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Events;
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
	[Collection("Global services")]
	public class BatchProcessingJobTrackerTests
	{
		[Fact]
		public void ClosingWarnsWhileABatchJobRunsAndNotOnceTheFinishedJobIsRemoved()
		{
			var container = new SimpleInjectorContainerWrapper();
			new PlatformModule().Initialize(container);
			var events = container.GetInstance<IEventAggregator>();
			var messages = new Mock<IMessageService>();
			// The mocked warning answers No, and that answer is what makes the tracker set Cancel
			// during the first closing attempt.
			messages.Setup(m => m.ShowYesNoWarning(It.IsAny<string>(), It.IsAny<string>())).Returns(Buttons.No);
			var tracker = new BatchProcessingJobTracker(events, messages.Object);
			var release = new ManualResetEventSlim();
			// The batch wizard's final page hands the tracker the compound job it schedules.
			var job = container.GetInstance<IJobService>().ScheduleCompoundJob("Batch", new IJobRequest[] { new JobRequest("Task", context => release.Wait(10000), finished => { }) });
			tracker.AddJob(job);
			var closing = new CancelEventArgs();
			events.Publish(new DisplayBatchTaskConfirmationPromptWhenClosing(closing));
			Assert.True(closing.Cancel);

			// Releasing the event lets the job's work return. The loop then pumps messages for up
			// to about a minute while it waits.
			release.Set();
			for (int i = 0; i < 1200 && !job.IsFinished; i++)
			{
				System.Windows.Forms.Application.DoEvents();
				Thread.Sleep(50);
			}
			Assert.Equal(JobStatus.Completed, job.Status);
			tracker.RemoveFinishedJobs();
			closing = new CancelEventArgs();
			events.Publish(new DisplayBatchTaskConfirmationPromptWhenClosing(closing));
			Assert.False(closing.Cancel);
			// The warning was shown only once, because at the second closing attempt no job was
			// tracked.
			messages.Verify(m => m.ShowYesNoWarning(It.IsAny<string>(), It.IsAny<string>()), Times.Once());
		}
	}
}
