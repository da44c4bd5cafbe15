using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
    /// <summary>
    /// Process-wide registry of batch jobs, used to warn before closing while a job is still
    /// running.
    /// </summary>
    public sealed class BatchProcessingJobs
    {
        private static readonly object padlock = new object();
        private static BatchProcessingJobs instance = null;
        private readonly List<IJob> _jobs;

        private BatchProcessingJobs(IEventAggregator eventAggregator)
        {
            _jobs = new List<IJob>();

            if (eventAggregator != null)
            {
                eventAggregator.GetEvent<DisplayBatchTaskConfirmationPromptWhenClosing>().Subscribe(OnStudioClosed);
            }
        }

        /// <summary>
        /// Returns null until the overload taking an aggregator has run once.
        /// </summary>
        public static BatchProcessingJobs Instance()
        {
            return instance;
        }

        /// <summary>
        /// Only the first call's aggregator is used, and a null aggregator means the closing prompt
        /// is never subscribed.
        /// </summary>
        public static BatchProcessingJobs Instance(IEventAggregator eventAggregator)
        {
            lock (padlock)
            {
                if (instance == null)
                {
                    instance = new BatchProcessingJobs(eventAggregator);
                }
            }

            return instance;
        }

        /// <summary>
        /// Not locked, so jobs must be added and removed from one thread.
        /// </summary>
        public void AddJob(IJob job)
        {
            _jobs.Add(job);
        }

        /// <summary>
        /// Completed and cancelled jobs are removed; jobs in any other state stay in the list.
        /// </summary>
        public void RemoveFinishedJob()
        {
            if (_jobs.Count == 0)
            {
                return;
            }

            // Make sure to remove job if it has finished, else updating project files will be disabled even if it has completed.
            var doneJobs = _jobs.Where(t => t.Status == JobStatus.Completed || t.Status == JobStatus.Cancelled).ToList();
            // Done jobs are collected first because removing from the list while enumerating it
            // would throw.
            foreach (var doneJob in doneJobs)
            {
                _jobs.Remove(doneJob);
            }
        }

        /// <summary>
        /// Event handler for displaying a confirmation prompt to stop running tasks or cancel closing the studio editor.
        /// </summary>
        /// <param name="obj">Event that allows cancellation of studio closing.</param>
        private void OnStudioClosed(DisplayBatchTaskConfirmationPromptWhenClosing obj)
        {
            if (_jobs.Count == 0)
            {
                return;
            }

            // Check for active jobs 
            var activeJob = _jobs.Any(p => p != null && p.Status == JobStatus.InProgress);

            // The message box is shown only when a job is running, since the && condition is
            // checked left to right.
            if (activeJob && GlobalServices.MessageService.ShowYesNoWarning(
                                                    StringResources.BatchProcessingWizardData_TaskRunning_PromptCloseStudio,
                                                    StringResources.BatchProcessingWizardData_TaskRunning_Caption_PromptClosingStudio)
                                                    == Garletor.Platform.Interfaces.UI.Buttons.Yes)
            {
                // The user cancelled the studio close event. We need to prevent the studio editor from closing.
                obj.CancelEvent.Cancel = true;
            }
        }
    }
}
