/*
 * Shows a MixedSourceViewModel and passes the user's choices back to it. Once a view model is set,
 * each of its property changes rebuilds the label, the source language list and its selection. The
 * _updating flag stops that rebuild's own SelectedIndexChanged events from going back to the view
 * model as user choices. A culture picked in the add list becomes a Language for
 * AddSourceLanguage, and the list then returns to its prompt entry.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Plugins.AnyTM.MixedSource
{
   /// <summary>
   /// The mixed source view: the active segment's source text and the language it is written in, chosen among the
   /// document's and the project's source languages, and a list of languages to add to the project's.
   /// </summary>
   internal class MixedSourceViewPartControl : UserControl, IInternalUIControl
   {
      private readonly Label _sourceTextLabel = new Label { Name = "_sourceTextLabel", Dock = DockStyle.Top, AutoEllipsis = true };
      /// <summary>
      /// The items are the view model's Language objects, so DisplayMember makes each one show as
      /// its DisplayName.
      /// </summary>
      private readonly ComboBox _sourceLanguageComboBox = new ComboBox { Name = "_sourceLanguageComboBox", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = nameof(Language.DisplayName) };
      private readonly ComboBox _addLanguageComboBox = new ComboBox { Name = "_addLanguageComboBox", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
      private MixedSourceViewModel _viewModel;
      /// <summary>
      /// True only while ShowViewModel fills the controls; the source language handler ignores
      /// selection changes made then.
      /// </summary>
      private bool _updating;

      public MixedSourceViewPartControl()
      {
         _addLanguageComboBox.Items.Add(StringResources.SelectASourceLanguageToAdd);
         // The prompt string stays at index 0, so every specific culture, sorted by display name,
         // sits at index 1 or later.
         _addLanguageComboBox.Items.AddRange(CultureInfo.GetCultures(CultureTypes.SpecificCultures).OrderBy(culture => culture.DisplayName).Cast<object>().ToArray());
         _addLanguageComboBox.SelectedIndex = 0;
         Controls.AddRange(new Control[] { _addLanguageComboBox, _sourceLanguageComboBox, _sourceTextLabel });
         _sourceLanguageComboBox.SelectedIndexChanged += (sender, e) =>
         {
            if (!_updating && _viewModel != null)
            {
               _viewModel.SourceLanguage = (Language)_sourceLanguageComboBox.SelectedItem;
            }
         };
         _addLanguageComboBox.SelectedIndexChanged += (sender, e) =>
         {
            // The prompt item is a string, not a CultureInfo, so selecting it adds nothing. This
            // is also why resetting to index 0 below, which raises this handler again, has no
            // effect.
            if (_addLanguageComboBox.SelectedItem is CultureInfo culture && _viewModel != null)
            {
               _viewModel.AddSourceLanguage(new Language(culture));
               _addLanguageComboBox.SelectedIndex = 0;
            }
         };
      }

      public MixedSourceViewModel ViewModel
      {
         get => _viewModel;
         set
         {
            _viewModel = value;
            // The value is dereferenced here, so a null view model throws.
            _viewModel.PropertyChanged += (sender, e) => ShowViewModel();
            ShowViewModel();
         }
      }

      private void ShowViewModel()
      {
         _updating = true;
         _sourceTextLabel.Text = _viewModel.ActiveSegment?.SourceText;
         _sourceLanguageComboBox.Items.Clear();
         _sourceLanguageComboBox.Items.AddRange(_viewModel.Languages.Cast<object>().ToArray());
         // Clearing the items above raises SelectedIndexChanged, which _updating keeps from
         // reaching the view model. A null or unlisted language leaves nothing selected, since the
         // list was just emptied.
         _sourceLanguageComboBox.SelectedItem = _viewModel.SourceLanguage;
         // With no active segment there is nothing to choose a language for.
         _sourceLanguageComboBox.Enabled = _viewModel.ActiveSegment != null;
         _updating = false;
      }
   }
}
