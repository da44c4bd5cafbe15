/*
 * Holds the current and previous quality estimate rows as two observable lists, both created empty
 * in the constructor so they start empty rather than null.
 */
using System.Collections.ObjectModel;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.Editor.TQE
{
    internal class TqeViewModel : ViewModelBase
    {
        public TqeViewModel()
        {
            TqeCurrentItems = new ObservableCollection<TqeDataViewModel>();
            TqePreviousItems = new ObservableCollection<TqeDataViewModel>();
        }

        /// <summary>
        /// TqeViewPart replaces the whole collection on each refresh instead of editing it in
        /// place.
        /// </summary>
        public ObservableCollection<TqeDataViewModel> TqeCurrentItems
        {
            get => Get<ObservableCollection<TqeDataViewModel>>();
            set => Set(value);
        }

        public ObservableCollection<TqeDataViewModel> TqePreviousItems
        {
            get => Get<ObservableCollection<TqeDataViewModel>>();
            set => Set(value);
        }
    }
}
