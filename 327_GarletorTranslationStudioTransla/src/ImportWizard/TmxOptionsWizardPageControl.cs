/*
 * Shows the TMX options of the import settings and writes them back. The wizard sets
 * TmLanguageDirection, which fills the filter list from the direction's filters, then
 * ImportSettings, which picks the processing mode and the matching filter. ValidateInput asks the
 * direction whether the chosen filter can be applied, and UpdateImportSettings copies both choices
 * into the stored settings object.
 */
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ImportWizard
{
	/// <summary>
	/// The settings of a TMX import: the filter a unit must pass to be imported (one of the language direction's
	/// filters, or none) and which form of each unit is stored.
	/// </summary>
	internal class TmxOptionsWizardPageControl : UserControl, IWizardControl
	{
		private readonly ComboBox _filterComboBox;
		private readonly ComboBox _processingModeComboBox;
		private ITranslationMemoryLanguageDirectionManagementObject _tmLanguageDirection;
		private ImportSettings _importSettings;

		public TmxOptionsWizardPageControl(ITranslationProviderService translationProviderService)
		{
			var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			_filterComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill, DisplayMember = nameof(INamedTmFilter.Name) };
			_processingModeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
			_processingModeComboBox.Items.AddRange(new object[]
			{
				ImportSettings.ImportTUProcessingMode.ProcessCleanedTUOnly, ImportSettings.ImportTUProcessingMode.ProcessRawTUOnly,
				ImportSettings.ImportTUProcessingMode.ProcessBothTUs
			});
			layout.Controls.Add(new Label { Text = StringResources.TranslationMemoryImportWizard_TmxOptionsPage_Filter, AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
			layout.Controls.Add(_filterComboBox, 1, 0);
			layout.Controls.Add(new Label { Text = StringResources.TranslationMemoryImportWizard_TmxOptionsPage_ProcessingMode, AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
			layout.Controls.Add(_processingModeComboBox, 1, 1);
			Controls.Add(layout);
		}

		/// <summary>The language direction imported into; its filters are offered.</summary>
		public ITranslationMemoryLanguageDirectionManagementObject TmLanguageDirection
		{
			get { return _tmLanguageDirection; }
			set
			{
				_tmLanguageDirection = value;
				_filterComboBox.Items.Clear();
				_filterComboBox.Items.AddRange(value.AvailableFilters.Cast<object>().ToArray());
				// The direction must offer at least one filter: index 0 is selected, which throws
				// ArgumentOutOfRangeException on an empty list.
				_filterComboBox.SelectedIndex = 0;
			}
		}

		public ImportSettings ImportSettings
		{
			get { return _importSettings; }
			set
			{
				_importSettings = value;
				_processingModeComboBox.SelectedItem = value.TUProcessingMode;
				// Filters are matched by the text of their expressions, so another instance with
				// the same expression is found; a settings filter of null matches a filter with no
				// expression, since null equals null. The list is filled by TmLanguageDirection,
				// so that must be set first for any match.
				INamedTmFilter filter = _filterComboBox.Items.Cast<INamedTmFilter>()
					.FirstOrDefault(f => f.Expression?.ToString() == value.Filter?.ToString());
				// With no match the earlier selection stays, which is index 0 from the
				// TmLanguageDirection setter.
				if (filter != null)
				{
					_filterComboBox.SelectedItem = filter;
				}
			}
		}

		/// <summary>A filter chosen must be one that can be applied.</summary>
		public bool ValidateInput()
		{
			// Only a selected filter is checked; with nothing selected the page passes.
			if (_filterComboBox.SelectedItem is INamedTmFilter filter && !_tmLanguageDirection.IsFilterValid(filter, out string invalidMessage))
			{
				Garletor.Desktop.Platform.Services.GlobalServices.MessageService.ShowError(invalidMessage);
				return false;
			}
			return true;
		}

		public void UpdateImportSettings()
		{
			// No selection gives a null filter, and so does a filter with no expression.
			_importSettings.Filter = (_filterComboBox.SelectedItem as INamedTmFilter)?.Expression;
			_importSettings.TUProcessingMode = (ImportSettings.ImportTUProcessingMode)_processingModeComboBox.SelectedItem;
		}
	}
}
