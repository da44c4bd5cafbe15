/*
 * Extends the language direction grid so that each row also shows how many translation units the
 * memory holds for that direction. Assigning TranslationMemory fills the grid's language
 * directions from the memory. The grid then raises InitializeRow for each row, and the handler
 * registered in the constructor writes the count into the extra column.
 */
using System.Linq;
using Infragistics.Win.UltraWinGrid;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
    /// <summary>
    /// Shows language directions similar to the base Language Direction control but includes a column for the
    /// number of translation units in each language direction.
    /// </summary>
    /// <remarks>
    /// NOTE: To be used ONLY for showing a single translation memory.
    ///       Use the base control for multiple TMs.
    /// </remarks>
    public class LanguageDirectionWithCountsControl : LanguageDirectionGridControl
    {
        private ITranslationMemory _translationMemory;
        public LanguageDirectionWithCountsControl()
        {
            // Turns on the column that the row handler fills.
            ShowTranslationUnitColumn = true;
            ultraGrid.InitializeRow += UltraGridOnInitializeRow;
        }

        public ITranslationMemory TranslationMemory
        {
            get { return _translationMemory; }
            set
            {
                // Every assignment reloads the directions. Assigning null keeps whatever
                // directions were already loaded.
                _translationMemory = value;
                LoadLanguageDirections();
            }
        }

        void LoadLanguageDirections()
        {
            if (_translationMemory == null)
            {
                return;
            }

            // A server-based memory can hold several directions, and all of them are listed.
            ServerBasedTranslationMemory serverBasedTranslationMemory = _translationMemory as ServerBasedTranslationMemory;
            if (serverBasedTranslationMemory != null)
            {
                LanguageDirections =
                    LanguagePlatformUtilities.GetLanguagePairs(
                        serverBasedTranslationMemory.LanguageDirections.ToArray<ITranslationMemoryLanguageDirection>());
            }
            else
            {
                // Any memory that is not server-based must be a FileBasedTranslationMemory, since
                // the cast throws otherwise. Such a memory has exactly one direction.
                FileBasedTranslationMemory fileBasedTranslationMemory =
                    (FileBasedTranslationMemory)_translationMemory;
                LanguageDirections =
                    LanguagePlatformUtilities.GetLanguagePairs(new []
                    {
                        fileBasedTranslationMemory.LanguageDirection });
            }
        } 

        private void UltraGridOnInitializeRow(object sender, InitializeRowEventArgs args)
        {
            if (TranslationMemory == null)
            {
                return;
            }

            // Rows that map to no language pair are left untouched.
            LanguagePair languageDirection = GetLanguageDirection(args.Row);
            if (languageDirection != null)
            {
                string tuCount;
                var languageDir = TranslationMemory.GetLanguageDirection(languageDirection);
                if (languageDir != null)
                {
                    ServerBasedTranslationMemoryLanguageDirection serverBasedLanguageDirection = languageDir as ServerBasedTranslationMemoryLanguageDirection;
                    if (serverBasedLanguageDirection != null)
                    {
                        // Server-based directions report their cached count, so no fresh count is
                        // requested for each row.
                        tuCount = serverBasedLanguageDirection.CachedTranslationUnitCount.ToString();
                    }
                    else
                    {
                        tuCount = languageDir.GetTranslationUnitCount().ToString();
                    }
                }
                else
                {
                    // A pair the memory does not contain shows "0".
                    tuCount = "0";
                }

                args.Row.Cells[TranslationUnitCountColumnName].Value = tuCount;
            }
        }

  
    }
}
