using System;
using System.Collections.Generic;
using System.Threading;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Xunit;

namespace Garletor.MultiTerm.Tests.Desktop
{
    /// <summary>
    /// The platform's job service runs requests on a worker thread; a compound job runs its requests
    /// one after another and stops at the first failure unless told to go on.
    /// </summary>
    public class JobServiceTests
    {
        private static IJob WaitFor(IJob job)
        {
            // The job's end is reported on the thread that started it, as on the program's window thread.
            for (int i = 0; i < 200 && !job.IsFinished; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(job.IsFinished);
            return job;
        }

        private static IJobRequest Request(string name, List<string> ran, bool fail = false)
        {
            return new JobRequest(name, context =>
            {
                ran.Add(name);
                if (fail)
                {
                    throw new InvalidOperationException(name + " failed");
                }
                context.ReportProgress(100);
            }, job => { }, true);
        }

        [Fact]
        public void A_scheduled_job_runs_its_request_and_completes()
        {
            var ran = new List<string>();

            var job = WaitFor(GlobalServices.JobService.ScheduleJob(Request("single", ran)));

            Assert.Equal(JobStatus.Completed, job.Status);
            Assert.Equal(new[] { "single" }, ran);
        }

        [Fact]
        public void A_compound_job_stops_at_a_failed_request_unless_it_continues_on_errors()
        {
            var stopped = new List<string>();
            var job = WaitFor(GlobalServices.JobService.ScheduleCompoundJob("stops",
                new[] { Request("first", stopped, fail: true), Request("second", stopped) }));
            Assert.Equal(JobStatus.Failed, job.Status);
            Assert.Equal(new[] { "first" }, stopped);

            var continued = new List<string>();
            WaitFor(GlobalServices.JobService.ScheduleCompoundJob("continues",
                new[] { Request("first", continued, fail: true), Request("second", continued) }, true));
            Assert.Equal(new[] { "first", "second" }, continued);
        }
    }
}
