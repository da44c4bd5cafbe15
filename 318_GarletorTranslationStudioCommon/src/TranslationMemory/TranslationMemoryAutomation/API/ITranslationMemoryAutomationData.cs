/*
 * Data shared across a translation memory automation wizard: the memory being worked on, the job
 * requests to run against it, a log writer and the editor service.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Helpers;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.API
{
	public interface ITranslationMemoryAutomationData : IWizardData
	{
		ITranslationMemory TranslationMemory { get; set; }

		List<IJobRequest> JobRequests { get; set; }

		ILogWriter LogWriter { get; set; }

		IEditorService EditorService { get; set; }
	}
}
