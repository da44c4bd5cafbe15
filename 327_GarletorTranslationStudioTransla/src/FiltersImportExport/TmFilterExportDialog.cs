using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Api.TranslationMemoryManager.Extensions;

namespace Garletor.TranslationStudio.TranslationMemoryManager.FiltersImportExport
{
	/// <summary>
	/// Exports filters of a memory's language direction to a filters file (<see cref="TmFiltersFile"/>): the user's
	/// filters, all checked to start with; OK asks for the file and writes the checked ones.
	/// </summary>
	internal class TmFilterExportDialog : Form
	{
		private readonly CheckedListBox _filtersList;

		public TmFilterExportDialog(IEnumerable<INamedTmFilter> filters)
		{
			Text = StringResources.Maintenance_ExportFiltersToFileAction_Text;
			StartPosition = FormStartPosition.CenterParent;
			Width = 400;
			Height = 350;
			_filtersList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = nameof(INamedTmFilter.Name), Name = "Filters" };
			foreach (INamedTmFilter filter in filters)
			{
				_filtersList.Items.Add(filter, true);
			}
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
			var cancelButton = new Button { Text = StringResources.TmFilterDialog_Cancel, DialogResult = DialogResult.Cancel };
			var okButton = new Button { Text = StringResources.TmFilterDialog_OK, DialogResult = DialogResult.OK };
			buttons.Controls.Add(cancelButton);
			buttons.Controls.Add(okButton);
			Controls.Add(_filtersList);
			Controls.Add(buttons);
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		/// <summary>
		/// The filters checked.
		/// </summary>
		public IList<INamedTmFilter> CheckedFilters => _filtersList.CheckedItems.Cast<INamedTmFilter>().ToList();

		/// <summary>
		/// Shows the dialog for the direction's filters, when it has filters of the user's that are all valid;
		/// otherwise tells the user why there is nothing to export.
		/// </summary>
		public static void CheckFiltersAndShowDialog(ITranslationMemoryLanguageDirectionManagementObject languageDirection, IMessageService messageService)
		{
			IList<INamedTmFilter> filters = languageDirection.GetEditableFilters();
			if (filters.Count == 0)
			{
				messageService.ShowInformation(StringResources.TmFilterExportDialog_NoFilters);
				return;
			}
			if (!languageDirection.AreFiltersValid(out string invalidMessage))
			{
				messageService.ShowError(invalidMessage);
				return;
			}
			using (var dialog = new TmFilterExportDialog(filters))
			{
				if (dialog.ShowDialog() != DialogResult.OK || dialog.CheckedFilters.Count == 0)
				{
					return;
				}
				using (var saveDialog = new SaveFileDialog { Filter = StringResources.TmFiltersFile_FileFilter, DefaultExt = "sdltmfilters", OverwritePrompt = true })
				{
					if (saveDialog.ShowDialog() == DialogResult.OK)
					{
						Export(saveDialog.FileName, dialog.CheckedFilters);
					}
				}
			}
		}

		/// <summary>
		/// Writes the filters, their names and expressions, to the file.
		/// </summary>
		internal static void Export(string filePath, IEnumerable<INamedTmFilter> filters)
		{
			TmFiltersFile.Write(filePath, filters.Select(filter => new KeyValuePair<string, string>(filter.Name, filter.Expression?.ToString())));
		}
	}
}
