/*
 * Holds the state shared by the alignment wizard pages: import settings created as a document
 * import, the chosen TM language direction, the files to align, file data and output options. The
 * TM comes either from a language direction passed to the constructor or from
 * SetTranslationMemory, which resolves a management object and then a language direction from it.
 * TranslationMemoryManagementService must be assigned before SetTranslationMemory is called.
 */
using System.Collections.Generic;
using Garletor.Core.Processing.Alignment.Api;
using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using ImportSettings = Garletor.LanguagePlatform.TranslationMemory.ImportSettings;

namespace Garletor.TranslationStudio.TranslationMemoryManager.AlignmentWizard
{
	internal class AlignmentWizardData : AbstractWizardData, IAlignmentWizardData
	{
		private ImportSettings _importSettings;
		private ITranslationMemoryManagementObject _tmManagementObject;
		private ITranslationMemoryLanguageDirectionManagementObject _tmLanguageDirection;
		private List<AlignmentFilePair> _filesToBeAligned;

		public AlignmentWizardData()
		{
			_importSettings = new ImportSettings {IsDocumentImport = true};
			FileData = new AlignmentFileData();
			_filesToBeAligned = new List<AlignmentFilePair>();
		}

		/// <summary>
		/// Chains to the default constructor so the import settings, file data and file list are
		/// still created.
		/// </summary>
		public AlignmentWizardData(ITranslationMemoryLanguageDirectionManagementObject tmLanguageDirection) : this()
		{
			_tmLanguageDirection = tmLanguageDirection;
		}

		public ITranslationMemoryManagementService TranslationMemoryManagementService { get; set; }

		public ITranslationMemoryLanguageDirectionManagementObject TmLanguageDirection
		{
			get { return _tmLanguageDirection; }
			set { _tmLanguageDirection = value; }
		}

		public ImportSettings ImportSettings
		{
			get { return _importSettings; }
			set { _importSettings = value; }
		}

		/// <summary>
		/// There is no setter; SetFilesToBeAligned replaces the list by storing the caller's
		/// reference.
		/// </summary>
		public List<AlignmentFilePair> FilesToBeAligned
		{
			get { return _filesToBeAligned; }
		}

		public AlignmentFileData FileData { get; set; }
		public bool GenerateAlignmentFiles { get; set; }
		
		public string AlignmentOutputFolder { get; set; }
		public IProjectSettingsDialogBuilder ProjectSettingsDialogBuilder { get; set; }

		public ITranslationMemory TranslationMemory
		{
			get
			{
				// Constructed with only a direction, the direction's TM is returned. After
				// SetTranslationMemory, the management object's TM is returned. With neither, the
				// result is null.
				if (_tmManagementObject == null && _tmLanguageDirection != null)
				{
					return _tmLanguageDirection.TranslationMemory;
				}
				if (_tmManagementObject != null)
				{
					return _tmManagementObject.TranslationMemory;
				}
				return null;
			}
		}

		public void SetTranslationMemory(ITranslationMemory translationMemory)
		{
			_tmManagementObject = TranslationMemoryManagementService.GetTranslationMemoryManagementObject(translationMemory);

			// For a file-based URI the direction comes from the TM's own LanguageDirection. If the
			// object is not a FileBasedTranslationMemory, TmLanguageDirection is left unchanged.
			// Other TMs take their first supported direction, and an empty collection makes that
			// index throw.
			if (FileBasedTranslationMemory.IsFileBasedTranslationMemory(translationMemory.Uri))
			{
				var fileBasedTranslationMemory = translationMemory as FileBasedTranslationMemory;
				if (fileBasedTranslationMemory != null)
				TmLanguageDirection = _tmManagementObject.GetLanguageDirectionManagementObject(fileBasedTranslationMemory.LanguageDirection);
			}
			else
			{
				SetTmLanguageDirection(translationMemory.SupportedLanguageDirections[0]);
			}
		}

		public void SetTmLanguageDirection(Garletor.LanguagePlatform.Core.LanguagePair languagePair)
		{
			var languageDirection = TranslationMemory.GetLanguageDirection(languagePair);
			TmLanguageDirection = _tmManagementObject.GetLanguageDirectionManagementObject(languageDirection);
		}

		public void SetFilesToBeAligned(List<AlignmentFilePair> filesToBeAligned)
		{
			_filesToBeAligned = filesToBeAligned;
		}
	}
}
