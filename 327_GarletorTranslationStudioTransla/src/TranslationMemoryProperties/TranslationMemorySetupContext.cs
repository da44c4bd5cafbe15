/*
 * Carries the translation memory's management object, which is set in the constructor and can only
 * be set within this class, plus a settable ReadOnly flag. The setup category casts its site's
 * data source to this context's interface.
 */
using Garletor.TranslationStudio.Api.TranslationMemoryManager;


namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties
{
    public class TranslationMemorySetupContext : ITranslationMemorySetupContext
    {
        public TranslationMemorySetupContext(ITranslationMemoryManagementObject tmManagementObject)
        {
            TranslationMemoryManagementObject = tmManagementObject;
        }
        public ITranslationMemoryManagementObject TranslationMemoryManagementObject { get; private set; }

        #region ITranslationMemorySetupContext members
        public bool ReadOnly { get; set; }
        #endregion
    }
}
