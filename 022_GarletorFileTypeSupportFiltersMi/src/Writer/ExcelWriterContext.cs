/*
 * Holds the state an Excel writer shares while writing: one settings object built in the
 * constructor, writer information, a flag about non-translatable shared-string cells, and the
 * source and target languages. The two language-type properties are computed again on each read,
 * so they follow later changes to the languages.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer
{
    internal class ExcelWriterContext : ILanguageProvider
    {
        /// <summary>
        /// Assigned only in the constructor; Settings returns this same instance, so callers adjust
        /// settings by changing it rather than replacing it.
        /// </summary>
        private readonly ExcelSettings _settings;

        #region Public Members

        public virtual WriterInformation WriterInformation { get; set; }

        public bool NonTranslatableSharedStringCellsFound { get; set; }

        public ExcelSettings Settings
        {
            get { return _settings; }
        }

        #endregion

        #region Constructor

        public ExcelWriterContext()
        {
            _settings = new ExcelSettings();
        }

        #endregion

        #region ILanguageProvider Members

        public Garletor.Core.Globalization.Language SourceLanguage { get; set; }

        public Garletor.Core.Globalization.Language TargetLanguage { get; set; }

        public virtual LanguageType? SourceLanguageType
        {
            // Yields null until SourceLanguage is set, so LanguageCulture is never asked about a
            // missing language.
            get
            {
                if (SourceLanguage != null)
                    return LanguageCulture.GetLanguageType(SourceLanguage);
                return null;
            }
        }

        public virtual LanguageType? TargetLanguageType
        {
            // Same null rule as SourceLanguageType, applied to TargetLanguage.
            get
            {
                if (TargetLanguage != null)
                    return LanguageCulture.GetLanguageType(TargetLanguage);
                return null;
            }
        }

        #endregion
    }
}
