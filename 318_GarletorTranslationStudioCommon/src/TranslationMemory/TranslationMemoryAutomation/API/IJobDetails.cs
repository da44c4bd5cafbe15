/*
 * Read-only view of a job: its name, tooltip, message, status and any exception raised.
 */
using System;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.API
{
	public interface IJobDetails
	{
		string JobName { get; }
		string JobTooltip { get; }
		string JobMessage { get; }
		Exception JobException { get; }
		JobStatus JobStatus { get; }
	}
}
