/*
 * Public contract for a named plugin job that carries a data dictionary, runs with an execution
 * context and is notified of cancellation.
 */
using System;
using System.Collections.Generic;

namespace Garletor.Desktop.IntegrationApi.Jobs
{
    public interface IExternalJob
    {
        string JobName { get; }
        /// <summary>
        /// This has an event-handler signature, so it can be attached directly to a cancellation
        /// event.
        /// </summary>
        void JobCanceled(object sender, EventArgs e);
        IDictionary<string, object> JobData { get; set; }
        void Execute(IExternalJobExecutionContext externalExecutionContext);
    }
}
