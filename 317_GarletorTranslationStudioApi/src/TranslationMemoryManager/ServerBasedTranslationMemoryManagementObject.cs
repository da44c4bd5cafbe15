/*
 * Combines the translation memory management object interfaces with property change notification,
 * exposes a ServerBasedTranslationMemory, and declares a Delete method that returns a bool.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
    public interface ServerBasedTranslationMemoryManagementObject : ITranslationMemoryManagementObject,
        IManagementObjectWithReadOnlyProperties, IManagementObjectWithProperties, IManagementObject,
        System.ComponentModel.INotifyPropertyChanged
    {
        ServerBasedTranslationMemory TranslationMemory { get; }

        bool Delete();
    }
}
