using System.Globalization;
using Garletor.Desktop.Platform.Wizard;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
	/// <summary>
	/// Wizard data for creating a translation memory stored as a file with one source and one
	/// target language.
	/// </summary>
	public interface IFileBasedTranslationMemoryWizardData : ITranslationMemoryWizardData, IWizardData
    {
        CultureInfo SourceLanguage { get; set; }
        CultureInfo TargetLanguage { get; set; }

        string Location { get; set; }

        /// <summary>
        /// Read-only and derived by the implementation. Location is the directory part.
        /// </summary>
        string FilePath { get; }

        /// <summary>
        /// Gets or sets a value which indicates if an existing file at the specified FilePath may be overwritten
        /// </summary>
        bool AllowOverwrite { get; set; }
    }
}
