using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchDeleteWizard
{
	/// <summary>
	/// The filters of the language direction, one of which says which units the batch delete deletes.
	/// </summary>
	internal class DeleteScriptWizardPageControl : UserControl, IWizardControl
	{
		private readonly FilterListBoxControl _filterListBox;
		private ITranslationMemoryLanguageDirectionManagementObject _translationMemory;

		public DeleteScriptWizardPageControl()
		{
			_filterListBox = new FilterListBoxControl { Dock = DockStyle.Fill };
			Controls.Add(_filterListBox);
			Controls.Add(new Label { Text = StringResources.DeleteScriptWizardPageControl_Filter, AutoSize = true, Dock = DockStyle.Top });
		}

		/// <summary>The language direction whose units are deleted; its filters are offered.</summary>
		public ITranslationMemoryLanguageDirectionManagementObject TranslationMemory
		{
			get { return _translationMemory; }
			set
			{
				_translationMemory = value;
				_filterListBox.Filters = value.AvailableFilters.Where(filter => !(filter is EmptyNamedTmFilter)).ToList();
			}
		}

		public INamedTmFilter Filter => _filterListBox.SelectedFilter;

		/// <summary>A filter that can be applied is to be chosen.</summary>
		public bool ValidateInput()
		{
			INamedTmFilter filter = Filter;
			if (filter == null || filter.Expression == null)
			{
				GlobalServices.MessageService.ShowError(StringResources.DeleteScriptWizardPageControl_NoFilter);
				return false;
			}
			if (!_translationMemory.IsFilterValid(filter, out string invalidMessage))
			{
				GlobalServices.MessageService.ShowError(invalidMessage);
				return false;
			}
			return true;
		}
	}
}
