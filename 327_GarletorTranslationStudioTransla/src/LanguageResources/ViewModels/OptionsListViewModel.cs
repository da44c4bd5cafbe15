/*
 * Bindable holder for a list of OptionViewModel items and a Rows count, both stored through the
 * base class's string-keyed Get and Set so that changes are announced to bindings.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.MVVM;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguagesResources.ViewModels;
using System.Windows;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels
{
    public class OptionsListViewModel: ViewModelBase
    {
        public List<OptionViewModel> OptionsList
        {
            get { return Get<List<OptionViewModel>>("OptionsList"); }
            set { Set("OptionsList", value); }
        }

        public int Rows
        {
            get { return Get<int>("Rows"); }
            set { Set("Rows", value); }
        }
    }
}
