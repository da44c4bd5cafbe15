using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.API;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Impl
{
	/// <summary>
	/// Class <see cref="TranslationMemoryAutomationData"/> is responsible of storing the
	/// wizard input data and job requests.
	/// </summary>
	public class TranslationMemoryAutomationData : AbstractWizardData, ITranslationMemoryAutomationData
	{
		/// <summary>
		///  Gets or sets the translation memory from the data.
		/// </summary>
		public ITranslationMemory TranslationMemory { get; set; }

		/// <summary>
		/// Gets or sets the job requests from the data.
		/// </summary>
		public List<IJobRequest> JobRequests { get; set; }

		/// <summary>
		/// Gets or sets the log writer from data
		/// </summary>
		public ILogWriter LogWriter { get; set; }

		/// <summary>
		/// Gets or sets editor service from data
		/// </summary>
		public IEditorService EditorService { get; set; }
	}
}
