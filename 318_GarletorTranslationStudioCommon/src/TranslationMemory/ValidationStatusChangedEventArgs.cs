/*
 * Event data reporting whether a translation unit item passed validation. Both values are set once
 * in the constructor and are read-only afterwards.
 */
using System;
namespace Garletor.TranslationStudio.Common.TranslationMemory
{
    public class ValidationStatusChangedEventArgs<T>: EventArgs where T : class, ITranslationUnitItem
    {
        public ValidationStatusChangedEventArgs(T validatedTu, bool isValid)
        {
            ValidatedTu = validatedTu;
            IsValid = isValid;
        }

        public bool IsValid { get; }

        public T ValidatedTu { get; }
    }
}
