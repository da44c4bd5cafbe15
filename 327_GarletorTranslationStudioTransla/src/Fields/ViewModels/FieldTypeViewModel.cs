/*
 * Wraps an optional field value type and exposes a localized display name for it, raising a
 * DisplayName change only when the type actually changes.
 */
using Garletor.Desktop.Platform.MVVM;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Fields.ViewModels
{
    public class FieldTypeViewModel : ViewModelBase
    {
        public FieldTypeViewModel(FieldValueType? value = null)
        {
            Type = value;
        }

        public FieldValueType? Type
        {
            get => Get(() => Type);
            set
            {
                if (Set(() => Type, value))
                {
                    RaisePropertyChanged(nameof(DisplayName));
                }
            }
        }

        /// <summary>
        /// A null type, or any value not listed, gives an empty name.
        /// </summary>
        public string DisplayName => Type switch
        {
            FieldValueType.DateTime => StringResources.FieldType_DataTime,
            FieldValueType.Integer => StringResources.FieldType_Integer,
            FieldValueType.SingleString => StringResources.FieldType_String,
            FieldValueType.MultipleString => StringResources.FieldType_StringMultiple,
            FieldValueType.SinglePicklist => StringResources.FieldType_List,
            FieldValueType.MultiplePicklist => StringResources.FieldType_ListMultiple,
            _ => ""
        };

        public override string ToString()
        {
            // Returning DisplayName means any code that formats this object as text shows the
            // localized name.
            return DisplayName;
        }
    }
}
