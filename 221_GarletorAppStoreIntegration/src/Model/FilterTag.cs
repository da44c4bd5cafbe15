/*
 * A checkable, bindable filter tag: changing IsChecked first notifies bindings and then passes the
 * new state to OnTagToggle subscribers, and ClearCommand unchecks it.
 */
using System.Windows.Input;
using Garletor.Platform.UI.Command;

namespace Garletor.AppStoreIntegration.Model
{
    public class FilterTag : BaseModel
    {
        public delegate void TagToggleEventRaiser(bool isChecked);

        private bool _isChecked;

        private string _text;

        private ICommand _clearCommand;

        public event TagToggleEventRaiser OnTagToggle;

        // Filter Tag IsChecked
        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                // Assigning the current value again is ignored, so neither PropertyChanged nor
                // OnTagToggle fires twice for one state.
                if (_isChecked == value)
                {
                    return;
                }

                _isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
                OnTagToggle?.Invoke(value);
            }
        }

        // Filter Tag Text Value to Display
        public string Text
        {
            get => _text;
            set
            {
                if (_text == value)
                {
                    return;
                }

                _text = value;
                OnPropertyChanged(nameof(Text));
            }
        }

        /// <summary>
        /// Created once and cached; executing it sets IsChecked to false, which raises
        /// OnTagToggle(false) only if the tag was checked.
        /// </summary>
        public ICommand ClearCommand => _clearCommand ?? (_clearCommand = new RelayCommand(Clear));

        // Clear filter tag by toggling off
        private void Clear()
            => IsChecked = false;
    }
}
