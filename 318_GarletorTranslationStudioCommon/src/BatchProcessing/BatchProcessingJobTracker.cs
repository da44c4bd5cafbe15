/*
 * Keeps a list of batch jobs so that closing the application can be held back while one is still
 * running. Jobs enter through AddJob and leave through RemoveFinishedJobs, and the closing event
 * subscribed in the constructor scans the same list and asks the user first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
	internal sealed class BatchProcessingJobTracker : IBatchProcessingJobTracker
	{
		private readonly List<IJob> _jobs;
		private readonly IMessageService _messageService;

		public BatchProcessingJobTracker(IEventAggregator eventAggregator, IMessageService messageService)
		{
			_messageService = messageService;

			_jobs = new List<IJob>();

			// Without an event aggregator no subscription is made, so closing never prompts.
			if (eventAggregator != null)
			{
				eventAggregator.GetEvent<DisplayBatchTaskConfirmationPromptWhenClosing>().Subscribe(OnStudioClosed);
			}
		}

		public void AddJob(IJob job)
		{
			_jobs.Add(job);
		}

		public void RemoveFinishedJobs()
		{
			if (_jobs.Count == 0)
			{
				return;
			}

			// Copied to a list first, because removing from _jobs while enumerating the query over
			// it would throw.
			var itemsToRemove = _jobs.Where(t => t.Status == JobStatus.Finished || t.Status == JobStatus.Cancelled).ToList();
			foreach (var item in itemsToRemove)
			{
				_jobs.Remove(item);
			}
		}

		private void OnStudioClosed(DisplayBatchTaskConfirmationPromptWhenClosing obj)
		{
			if (_jobs.Count == 0)
			{
				return;
			}

			if (_jobs.Any(p => p != null && p.Status == JobStatus.Progressing))
			{
				var result = _messageService.ShowYesNoWarning(StringResources.BatchProcessingWizardData_TaskRunning_PromptCloseStudio, StringResources.BatchProcessingWizardData_TaskRunning_Caption_PromptClosingStudio);
				if (result == Platform.Interfaces.UI.Buttons.No)
				{
					// Answering No cancels the close; any other answer lets it continue.
					obj.CancelEvent.Cancel = true;
				}
			}
		}
	}
}
