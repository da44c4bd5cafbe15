/*
 * Carries a backup job request to the dialog that shows its details.
 */
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Jobs;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.UI
{
    public class TmAutomationBackupData
	{
        public BackupTranslationMemoryJobRequest JobRequest { get; set; }     
    }
}
