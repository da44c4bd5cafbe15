/*
 * Exposes the combo box's selected index as ErrorNumber and raises PropertyChanged for that
 * property whenever the selection changes, so anything bound to ErrorNumber sees the user's picks.
 */
using System.ComponentModel;

namespace Garletor.Verification.QAChecker.SettingsUI
{
    public class SevDropDown : System.Windows.Forms.ComboBox,INotifyPropertyChanged
    {
        /// <summary>
        /// Reads and writes SelectedIndex directly, so -1 means no item is selected.
        /// </summary>
        public int ErrorNumber
        {
            get
            {
                return SelectedIndex; 
            }
            set 
            {
                SelectedIndex = value;
            }
        }

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            // Raised before the base call, so PropertyChanged subscribers hear of the change ahead
            // of SelectedIndexChanged subscribers.
            OnPropertyChanged(nameof(ErrorNumber));
            base.OnSelectedIndexChanged(e);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
