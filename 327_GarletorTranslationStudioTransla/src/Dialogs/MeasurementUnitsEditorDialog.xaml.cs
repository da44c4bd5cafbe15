/*
 * Dialog code-behind for editing custom measurement units, keyed by string. Its two dictionary
 * properties pass straight through to the XAML-declared "ViewModel" resource. OK is refused while
 * the units grid has errors. Otherwise the grid applies its edits and the dialog closes as
 * accepted.
 */
using System.Collections.Generic;
using System.Windows;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Dialogs
{
	/// <summary>
	/// Interaction logic for MeasurementUnits.xaml
	/// </summary>
	public partial class MeasurementUnitsEditorDialog
	{
		public MeasurementUnitsEditorDialog()
		{
			InitializeComponent();
		}

		#region Properties
		public Dictionary<string, CustomUnitDefinition> DefaultUnits
		{
			get { return ViewModel.DefaultUnits; }
			set { ViewModel.DefaultUnits= value; }
		}

		public Dictionary<string, CustomUnitDefinition> Units
		{
			get { return ViewModel.Units; }
			set { ViewModel.Units = value; }
		}

		protected MeasurementUnitsEditorViewModel ViewModel
		{
			// Valid only after InitializeComponent has loaded the XAML resources. The cast yields
			// null for a missing or mismatched resource.
			get { return Resources["ViewModel"] as MeasurementUnitsEditorViewModel; }
		}
		#endregion

		#region Event handlers

		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			//we need to check validity before accepting
			if(MeasurementUnitsGrid.HasErrors)
			{
				GlobalServices.MessageService.ShowError(StringResources.RecognizersEditorDialog_CorrectErrors);
				return;
			}
		
			// Applying only after the error check means invalid rows never reach the Units
			// dictionary.
			MeasurementUnitsGrid.ApplyChanges();
			DialogResult = true;
		}

		private void HelpButton_Click(object sender, RoutedEventArgs e)
		{
			GlobalServices.HelpService.ShowContextHelp("TMSettings_Measurements");
		}
		#endregion
	}
}
