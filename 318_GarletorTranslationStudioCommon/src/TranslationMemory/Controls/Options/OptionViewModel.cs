/*
 * One selectable entry in an options list: display text, checked state, an integer Value taken
 * from Model, and the Model itself, all stored through ViewModelBase Get/Set. OptionsViewModel
 * listens for IsChecked changes on each entry to refresh its selection.
 */
using System.Diagnostics;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.Common.TranslationMemory.Controls.Options
{
    [DebuggerDisplay("[{IsChecked}] {Model} {Sequence}")]
    public class OptionViewModel<T> : ViewModelBase
    {
        public string DisplayName
        {
            get => Get<string>();
            set => Set(() => DisplayName, value);
        }

        public bool IsChecked
        {
            get => Get<bool>();
            set => Set(nameof(IsChecked), value);
        }

        public int Value
        {
            get => Get<int>();
            set => Set(nameof(Value), value);
        }

        public T Model
        {
            get => Get<T>();
            set => Set(nameof(Model), value);
        }

        public bool IsReadOnly
        {
            get => Get<bool>();
            set => Set(nameof(IsReadOnly), value);
        }
    }
}
