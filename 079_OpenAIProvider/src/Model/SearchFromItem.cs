/*
 * Bindable item pairing a name with a flag image; IsSource defaults to false and never raises
 * change notifications.
 */
using System.Drawing;

namespace OpenAI.Provider.Model
{
    public class SearchFromItem : BaseModel
    {
        private Image _flag;
        private string _name;

        public SearchFromItem()
        {
            IsSource = false;
        }

        public string Name
        {
            get => _name;
            set
            {
                if (_name == value) return;
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public Image Flag
        {
            get => _flag;
            set
            {
                // Unlike Name, this setter notifies on every set, even when the same image is
                // assigned again.
                _flag = value;
                OnPropertyChanged(nameof(Flag));
            }
        }

        public bool IsSource { get; set; }
    }
}
