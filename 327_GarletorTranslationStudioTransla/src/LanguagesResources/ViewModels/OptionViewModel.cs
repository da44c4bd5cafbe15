/*
 * Holds one option for binding: display text, a checked state, an integer value and a read-only
 * flag. All four are read and written through the base class's Get and Set helpers rather than
 * through backing fields.
 */
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguagesResources.ViewModels
{
    public class OptionViewModel : ViewModelBase
    {
        public string DisplayName
        {
            get => Get<string>();
            set => Set(value);
        }

        public bool IsChecked
        {
            get => Get<bool>();
            set => Set(value);
        }

        public int Value
        {
            get => Get<int>();
            set => Set(value);
        }

        public bool IsReadOnly
        {
            get => Get<bool>();
            set => Set(value);
        }
    }
}
