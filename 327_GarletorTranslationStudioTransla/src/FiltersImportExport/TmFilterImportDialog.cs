using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.FiltersImportExport
{
	/// <summary>
	/// Imports filters from a filters file (<see cref="TmFiltersFile"/>) into a memory's language direction: the
	/// file's filters, all checked to start with; OK adds the checked ones to the direction as saved filters (a name
	/// the direction has already gets a number). A filter whose expression names a field the memory doesn't have is
	/// not added, and the user is told which.
	/// </summary>
	internal class TmFilterImportDialog : Form
	{
		private readonly CheckedListBox _filtersList;

		public TmFilterImportDialog(IEnumerable<KeyValuePair<string, string>> filters)
		{
			Text = StringResources.Maintenance_ImportFiltersFromFileAction_Text;
			StartPosition = FormStartPosition.CenterParent;
			Width = 400;
			Height = 350;
			_filtersList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "Key", Name = "Filters" };
			foreach (KeyValuePair<string, string> filter in filters)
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
		/// The filters checked, their names and expressions.
		/// </summary>
		public IList<KeyValuePair<string, string>> CheckedFilters => _filtersList.CheckedItems.Cast<KeyValuePair<string, string>>().ToList();

		/// <summary>
		/// Asks for the filters file, then shows the dialog for its filters and imports the checked ones.
		/// </summary>
		public static void PromptForFileAndShowDialog(ITranslationMemoryLanguageDirectionManagementObject languageDirection, IWin32Window owner)
		{
			string filePath;
			using (var openDialog = new OpenFileDialog { Filter = StringResources.TmFiltersFile_FileFilter, CheckFileExists = true })
			{
				if (openDialog.ShowDialog(owner) != DialogResult.OK)
				{
					return;
				}
				filePath = openDialog.FileName;
			}

			List<KeyValuePair<string, string>> filters;
			try
			{
				filters = TmFiltersFile.Read(filePath);
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
			{
				GlobalServices.MessageService.ShowError(ex.Message);
				return;
			}

			using (var dialog = new TmFilterImportDialog(filters))
			{
				if (dialog.ShowDialog(owner) != DialogResult.OK)
				{
					return;
				}
				IList<string> notImported = Import(languageDirection, dialog.CheckedFilters);
				if (notImported.Count > 0)
				{
					GlobalServices.MessageService.ShowError(string.Format(StringResources.TmFilterImportDialog_NotImported, string.Join(Environment.NewLine, notImported)));
				}
			}
		}

		/// <summary>
		/// Adds the filters to the direction and saves them; the names of those whose expression doesn't hold for the
		/// memory's fields, which are not added.
		/// </summary>
		internal static IList<string> Import(ITranslationMemoryLanguageDirectionManagementObject languageDirection, IEnumerable<KeyValuePair<string, string>> filters)
		{
			var notImported = new List<string>();
			foreach (KeyValuePair<string, string> filter in filters)
			{
				FilterExpression expression;
				try
				{
					expression = string.IsNullOrWhiteSpace(filter.Value)
						? null
						: FilterExpressionParser.Parse(filter.Value, languageDirection.TranslationMemory.FieldDefinitions);
				}
				catch (Exception ex)
				{
					notImported.Add(filter.Key + ": " + ex.Message);
					continue;
				}
				INamedTmFilter added = languageDirection.AddNewFilter(string.IsNullOrWhiteSpace(filter.Key) ? StringResources.NamedTmFilter_DefaultName : filter.Key, expression, false);
				languageDirection.SaveFilter(added);
			}
			return notImported;
		}
	}
}
