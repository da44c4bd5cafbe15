using System.Collections.Generic;
using Garletor.Core.Processing.Alignment.Api;
using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.AlignmentWizard
{
	/// <summary>
	/// Alignment wizard data
	/// </summary>
	public interface IAlignmentWizardData : IWizardData
    {
		/// <summary>
		/// Gets or sets the TM language direction
		/// </summary>
		ITranslationMemoryLanguageDirectionManagementObject TmLanguageDirection { get; set; }

		/// <summary>
		/// Gets or sets TM management service
		/// </summary>
		ITranslationMemoryManagementService TranslationMemoryManagementService { get; set; }

		/// <summary>
		/// Gets the TM
		/// </summary>
		ITranslationMemory TranslationMemory { get; }

		/// <summary>
		/// Gets or sets TM import settings
		/// </summary>
		ImportSettings ImportSettings { get; set; }

		/// <summary>
		/// Gets the list of files to be aligned
		/// </summary>
		List<AlignmentFilePair> FilesToBeAligned { get; }

		/// <summary>
		/// Gets or sets the file data
		/// </summary>
		AlignmentFileData FileData { get; set; }
		
		/// <summary>
		/// Gets or sets whether alignments file must be generated 
		/// </summary>
		bool GenerateAlignmentFiles { get; set; }

		/// <summary>
		/// Gets or sets the alignment output folder
		/// </summary>
		string AlignmentOutputFolder { get; set; }

		/// <summary>
		/// Get or sets the project settings dialog builder
		/// </summary>
		IProjectSettingsDialogBuilder ProjectSettingsDialogBuilder { get; set; }

		/// <summary>
		/// Sets the TM
		/// </summary>
		/// <param name="translationMemory">TM</param>
		void SetTranslationMemory(ITranslationMemory translationMemory);

		/// <summary>
		/// Sets the TM language direction
		/// </summary>
		/// <param name="languagePair">TM language direction</param>
		void SetTmLanguageDirection(LanguagePair languagePair);

		/// <summary>
		/// Sets the files to be aligned
		/// </summary>
		/// <param name="filesToBeAligned">List of file pairs to be aligned</param>
		void SetFilesToBeAligned(List<AlignmentFilePair> filesToBeAligned);
	}
}
