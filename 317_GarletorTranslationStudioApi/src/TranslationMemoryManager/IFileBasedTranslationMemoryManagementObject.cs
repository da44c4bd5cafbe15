/*
 * Combines the translation memory management object interfaces, including property change
 * notification and maintenance, and exposes a FileBasedTranslationMemory through a read-only
 * property.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
    public interface IFileBasedTranslationMemoryManagementObject : ITranslationMemoryManagementObject,
        IManagementObjectWithReadOnlyProperties, IManagementObjectWithProperties, IManagementObject,
        System.ComponentModel.INotifyPropertyChanged, IMaintainableManagementObject
    {
        FileBasedTranslationMemory TranslationMemory { get; }
    }
}
