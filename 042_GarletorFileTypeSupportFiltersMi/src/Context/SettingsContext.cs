/*
 * Remembers whether the settings file has been processed; the flag starts false and stays true
 * once marked.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class SettingsContext
    {
        public virtual bool IsSettingsFileProcessed { get; private set; }

        public virtual void MarkSettingsFileAsProcessed()
        {
            IsSettingsFileProcessed = true;
        }
    }
}
