/*
 * Holds one quality estimate row for display (system, model, description and color label), each
 * value read and written through the base class Get and Set helpers.
 */
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.Editor.TQE
{
    internal class TqeDataViewModel : ViewModelBase
    {
        public TqeDataViewModel() { }

        public string System
        {
            get => Get<string>();
            set => Set(value);
        }

        public string Model
        {
            get => Get<string>();
            set => Set(value);
        }

        public string Description
        {
            get => Get<string>();
            set => Set(value);
        }
        /// <summary>
        /// TqeViewPart fills this with a "#RRGGBB" hex string, or null when no color category
        /// matches.
        /// </summary>
        public string ColorLabel
        {
            get => Get<string>();
            set => Set(value);
        }
    }
}
