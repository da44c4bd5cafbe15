/*
 * Dialog code-behind for editing date/time format strings for one language resource. The
 * constructor and the three public properties write into the view model that the XAML declares as
 * the resource "ViewModel", so callers read and write format lists through the dialog. OK finishes
 * only after the formats grid reports no errors and has applied its changes.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Model;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Dialogs
{
	/// <summary>
	/// Interaction logic for DateTimeFormatsEditorDialog.xaml
	/// </summary>
	public partial class DateTimeFormatsEditorDialog
	{
		public DateTimeFormatsEditorDialog(LanguageResourceType languageResourceType, CultureInfo language, IEnumerable<DateTimeFormatSpecifier> formatSpecifiers)
		{
			// Must run before the ViewModel lookups below: the "ViewModel" resource is only
			// available once the XAML has loaded.
			InitializeComponent();
			ViewModel.ResourceType = languageResourceType;
			ViewModel.Language = language;
			ViewModel.FormatSpecifiers = formatSpecifiers;
		}

		#region Properties

		public DateTimePatternType AcceptedPatternTypes
		{
			get { return ViewModel.AcceptedPatternTypes; }
			set { ViewModel.AcceptedPatternTypes = value; }
		}

		public List<string> DefaultFormats
		{
			get { return ViewModel.DefaultFormats; }
			set { ViewModel.DefaultFormats = value; }
		}

		public List<string> Formats
		{
			get { return ViewModel.Formats; }
			set { ViewModel.Formats = value; }
		}

		protected DateTimeFormatsEditorViewModel ViewModel
		{
			// The "as" cast yields null if the resource is missing or of another type, and every
			// property access on it would then fail.
			get { return Resources["ViewModel"] as DateTimeFormatsEditorViewModel; }
		}

		#endregion

		#region Event handlers

		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			// we need to check validity before accepting
			if (DateTimeFormatsGrid.HasErrors)
			{
				// Stops here so the dialog stays open with the grid's pending edits intact until
				// the user corrects them.
				GlobalServices.MessageService.ShowError(StringResources.RecognizersEditorDialog_CorrectErrors);
				return;
			}
			// Pushes the grid's edits into the bound data before DialogResult = true ends the
			// dialog as accepted.
			DateTimeFormatsGrid.ApplyChanges();
			DialogResult = true;
		}

		private void HelpButton_Click(object sender, RoutedEventArgs e)
		{
			GlobalServices.HelpService.ShowContextHelp("TMSettings_Dates");
		}

		#endregion
	}
}
