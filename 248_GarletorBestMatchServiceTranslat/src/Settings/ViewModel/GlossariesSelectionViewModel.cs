/*
 * Backs a glossary selection dialog for one language pair. It lists the glossaries of the pair's
 * selected engine and preselects those whose ids appear in the pair's comma-separated Glossaries
 * string. On close it writes the current selection back into that string, then sets the dialog
 * result and closes the window.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.BestMatchService.TranslationProvider.Settings.Model;
using Garletor.Desktop.Platform.MVVM;
using Garletor.MultiSelectComboBox.API;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Interfaces;

namespace Garletor.BestMatchService.TranslationProvider.Settings.ViewModel
{
    internal class GlossariesSelectionViewModel : ViewModelBase
    {
        private readonly LanguagePairDefinitionModel _languagePairDefinitionModel;

        public GlossariesSelectionViewModel(LanguagePairDefinitionModel languagePairDefinitionModel)
        {
            _languagePairDefinitionModel = languagePairDefinitionModel;
            InitializeItems(_languagePairDefinitionModel);
            Filter = new GlossaryFilterService();
            CloseCommand = new RelayCommand<ICloseable>(Close);
        }

        public System.Windows.Input.ICommand CloseCommand { get; private set; }

        public IFilterService Filter { get; }

        public IList<GlossaryItem> Items
        {
            get => Get(() => Items);
            set => Set(() => Items, value);
        }

        public IList<GlossaryItem> SelectedItems
        {
            // A missing selection reads as a fresh, unstored empty list, so Close then writes an
            // empty string.
            get => Get(() => SelectedItems) ?? new List<GlossaryItem>();
            set => Set(() => SelectedItems, value);
        }

        private void InitializeItems(LanguagePairDefinitionModel languagePairDefinitionModel)
        {
            Items = languagePairDefinitionModel.SelectedEngine.Glossaries.Select(glossary =>
            {
                return new GlossaryItem { Id = glossary.Id, Name = glossary.Name };
            }).ToList();
            // Ids are split on commas without trimming, so " b" would not match id "b".
            var glossariesIdList = string.IsNullOrEmpty(languagePairDefinitionModel.Glossaries) ? new List<string>() : languagePairDefinitionModel.Glossaries.Split(',').ToList();
            // Stored ids the engine doesn't offer are dropped, and the stored order wins: "g2,g1"
            // selects g2 then g1 whatever their order in Items.
            SelectedItems = Items.Where(glossary => glossariesIdList.Contains(glossary.Id)).OrderBy(g => glossariesIdList.IndexOf(g.Id)).ToList();
        }

        private void Close(ICloseable closeableWindow)
        {
            // A null window leaves the stored Glossaries unchanged.
            if (closeableWindow != null)
            {
                _languagePairDefinitionModel.Glossaries = string.Join(",", SelectedItems.Select(s => s.Id).ToList());
                closeableWindow.DialogResult = true;
                closeableWindow.Close();
            }
        }
    }
}
