/*
 * Shows the job progress dialogs modally and ends a test job from WinForms timers that fire inside
 * the modal loop, so each test runs on the UI thread alone. TestJob changes its state only when a
 * timer calls it and raises its events right there, and After schedules those calls. Each test
 * checks the DialogResult that ShowDialog returns for a completed, failed or cancelled job. Some
 * also check what the dialog showed or was doing before it closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI;
using Xunit;

namespace Garletor.Tests.PlatformUI
{
    /// <summary>
    /// The progress dialogs that follow a scheduled job until it ends.
    /// </summary>
    public class JobProgressDialogTests
    {
        /// <summary>A job the test ends itself, on the UI thread, as the job service raises its events.</summary>
        private class TestJob : IJob
        {
            public event JobEventHandler StatusChanged;
            public event JobEventHandler Finished;
            public string Name => "Converting files";
            public Icon Icon => null;
            public IAbstractJobRequest Request => null;
            /// <summary>
            /// Starts as Running, and Cancelling is not counted as finished, so IsFinished stays
            /// false between Cancel and End.
            /// </summary>
            public JobStatus Status { get; private set; } = JobStatus.Running;
            public bool IsFinished => Status == JobStatus.Completed || Status == JobStatus.Failed || Status == JobStatus.Cancelled;
            public int PercentComplete { get; private set; }
            public string StatusMessage { get; private set; }
            public bool IsBackground => false;
            public bool ReportsProgress => true;
            public Exception Exception { get; private set; }
            public bool CancelRequested { get; private set; }

            /// <summary>
            /// Only marks the request and moves to Cancelling, raising StatusChanged but not
            /// Finished, so the job stays open until the test calls End.
            /// </summary>
            public void Cancel()
            {
                CancelRequested = true;
                Status = JobStatus.Cancelling;
                StatusChanged?.Invoke(this);
            }

            public void Progress(int percent, string message)
            {
                PercentComplete = percent;
                StatusMessage = message;
                StatusChanged?.Invoke(this);
            }

            /// <summary>
            /// Sets the exception before the status and raises StatusChanged before Finished, so a
            /// handler of either event already sees the final status and error.
            /// </summary>
            public void End(JobStatus status, Exception exception = null)
            {
                Exception = exception;
                Status = status;
                StatusChanged?.Invoke(this);
                Finished?.Invoke(this);
            }
        }

        /// <summary>Runs the action once the modal loop has started.</summary>
        private static void After(int milliseconds, Action action)
        {
            // A WinForms timer ticks through the message loop of the thread that started it, so
            // the action runs on the UI thread once ShowDialog pumps messages.
            var timer = new Timer { Interval = milliseconds };
            timer.Tick += (s, e) =>
            {
                // Stopped and disposed before the action runs, so it fires only once.
                timer.Stop();
                timer.Dispose();
                action();
            };
            timer.Start();
        }

        [Fact]
        public void The_platform_dialog_waits_for_a_job_and_reports_that_it_completed()
        {
            var job = new TestJob();
            IJobProgressDialog dialog = new JobProgressDialogWrapper();
            using (dialog)
            {
                dialog.Job = job;
                After(200, () => job.Progress(50, "Half way"));
                After(400, () => job.End(JobStatus.Completed));

                // The job reports 50% at 200 ms and completes at 400 ms, and a completed job
                // closes the dialog with OK.
                Assert.Equal(DialogResult.OK, dialog.ShowDialog(null));
            }
        }

        [Fact]
        public void A_failed_job_ends_the_dialog_with_Abort_and_shows_why()
        {
            var job = new TestJob();
            using (var dialog = new JobProgressDialog { AutoHide = JobProgressDialog.AutoHideMode.Always })
            {
                dialog.Job = job;
                string shown = null;
                After(200, () =>
                {
                    job.End(JobStatus.Failed, new InvalidOperationException("Disk full"));
                    // Read in the same tick as End, before the dialog has closed.
                    shown = dialog.Controls.Find("_statusLabel", true)[0].Text;
                });

                Assert.Equal(DialogResult.Abort, dialog.ShowDialog());
                Assert.Contains("Disk full", shown);
            }
        }

        [Fact]
        public void Cancel_asks_the_job_to_stop_and_the_dialog_waits_until_it_has()
        {
            var job = new TestJob();
            using (var dialog = new JobProgressDialog { AutoHide = JobProgressDialog.AutoHideMode.Always })
            {
                dialog.Job = job;
                bool stillOpenWhileCancelling = false;
                // Clicking cancel at 200 ms only moves the job to Cancelling; End comes 200 ms
                // later.
                After(200, () => ((Button)dialog.Controls.Find("_cancelButton", true)[0]).PerformClick());
                After(400, () =>
                {
                    // If the dialog is still visible here, it stayed open through Cancelling
                    // instead of closing on the click.
                    stillOpenWhileCancelling = dialog.Visible;
                    job.End(JobStatus.Cancelled);
                });

                Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
                Assert.True(job.CancelRequested);
                Assert.True(stillOpenWhileCancelling);
            }
        }
    }
}
