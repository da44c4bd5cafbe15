using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ImportWizard
{
	/// <summary>
	/// What the import wizard gathers for one language direction of a memory: the files to import and the
	/// import settings; each file's <see cref="ImportJobRequest"/> puts its statistics in its place in
	/// <see cref="ImportStatistics"/>, in the order of the files.
	/// </summary>
	internal class ImportWizardData : AbstractWizardData, IImportWizardData
	{
		private string[] _importFiles = new string[0];

		public ImportWizardData(ITranslationMemoryLanguageDirectionManagementObject tmLanguageDirection)
		{
			TmLanguageDirection = tmLanguageDirection;
			ImportSettings = new ImportSettings();
			ImportStatistics = new ImportStatistics[0];
		}

		public ITranslationMemoryLanguageDirectionManagementObject TmLanguageDirection { get; }

		/// <summary>
		/// Setting the files makes room for the statistics of each.
		/// </summary>
		public string[] ImportFiles
		{
			get { return _importFiles; }
			set
			{
				_importFiles = value ?? new string[0];
				ImportStatistics = new ImportStatistics[_importFiles.Length];
			}
		}

		public ImportSettings ImportSettings { get; set; }

		public ImportStatistics[] ImportStatistics { get; private set; }

		/// <summary>
		/// Whether the import goes into a memory on a translation memory server, which imports in its own time.
		/// </summary>
		public bool ImportIsInServer()
		{
			return TmLanguageDirection.TranslationMemory is ServerBasedTranslationMemory;
		}
	}
}
