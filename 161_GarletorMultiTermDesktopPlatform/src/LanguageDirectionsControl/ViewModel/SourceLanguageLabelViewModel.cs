/*
 * View model for a language label that exposes a flag image and a flag name. Each property prefers
 * a value assigned through its setter and otherwise reads the Flag built for the language. Setters
 * raise PropertyChanged with the property's name so bound views refresh.
 */
using System.ComponentModel;
using System.Drawing;
using Garletor.Core.Globalization;
using Garletor.MultiTerm.Desktop.Common;

namespace Garletor.MultiTerm.Desktop.Platform.WPF.LanguageDirectionsControl.ViewModel
{
   public class SourceLanguageLabelViewModel : INotifyPropertyChanged
    {
        private Flag _languageFlag;
        private Image _flagImage;
        private string _flagName;

        /// <summary>
        /// The flag is built once here. The FlagImage and FlagName getters read from it until a value is assigned.
        /// </summary>
        public SourceLanguageLabelViewModel(Language selectedLanguage)
        {
            _languageFlag = new Flag(selectedLanguage);
        }     

        public Image FlagImage
        {
            // Assigning null brings the flag's own image back, because of the ?? fallback.
            get { return _flagImage ?? _languageFlag.Image; }
            set
            {
                _flagImage = value;
                OnPropertyChanged("FlagImage");
            }
        }

        public string FlagName
        {
            // Same fallback as FlagImage: a null name shows the flag's own name.
            get { return _flagName ?? _languageFlag.Name; }
            set
            {
                _flagName = value;
                OnPropertyChanged("FlagName");
            }
        }
        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
