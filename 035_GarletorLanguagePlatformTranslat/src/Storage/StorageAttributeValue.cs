/*
 * Carries one attribute value for UpdateAttributeValuesAsync, with separate slots for number,
 * date-time, string and picklist kinds.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
    internal struct StorageAttributeValue
    {
        public int? numberAttributeValue;
        public DateTime? dateTimeAttributeValue;
        public string stringValue;
        public string pickListValue;
    }
}
