/*
 * Dialog code-behind for editing number separator combinations. It pairs default and working lists
 * held by the XAML-declared "ViewModel" resource. Help opens the numbers settings topic. OK
 * validates the separators view, applies its edits, then accepts.
 */
using System.Collections.Generic;
using System.Windows;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Dialogs
{
	/// <summary>
	/// Interaction logic for NumberRecognizersEditorDialog.xaml
	/// </summary>
	public partial class NumberRecognizersEditorDialog
	{

		#region Constructors

		public NumberRecognizersEditorDialog()
		{
			InitializeComponent();
		}

		#endregion

		#region Properties

		public List<SeparatorCombination> DefaultSeparators
		{
			get { return ViewModel.DefaultSeparators; }
			set { ViewModel.DefaultSeparators = value; }
		}

		public List<SeparatorCombination> Separators
		{
			get { return ViewModel.Separators; }
			set { ViewModel.Separators = value; }
		}

		protected NumberRecognizersEditorViewModel ViewModel
		{
			// Resolved from the window resources on every access. It depends on
			// InitializeComponent having run in the constructor.
			get { return Resources["ViewModel"] as NumberRecognizersEditorViewModel; }
		}

		#endregion

		#region Event handlers
		private void HelpButton_Click(object sender, RoutedEventArgs e)
		{
			GlobalServices.HelpService.ShowContextHelp("TMSettings_Numbers");
		}

		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			//we need to check validity before accepting
			if(NumbersSeparatorsView.HasErrors)
			{
				// Reuses the shared recognizers error message and returns without setting
				// DialogResult, so the dialog remains open.
				GlobalServices.MessageService.ShowError(StringResources.RecognizersEditorDialog_CorrectErrors);
				return;
			}

			// Edits are applied before DialogResult, so callers reading Separators afterwards see
			// the committed values.
			NumbersSeparatorsView.ApplyChanges();
			DialogResult = true;
		}
		#endregion

	}
}
