/*
 * Dialog code-behind for editing a plain list of words: abbreviations, ordinal followers or
 * variables. Its properties forward to the XAML-declared "ViewModel" resource, including the title
 * derived from the resource type. CanFinish starts true. OK accepts once the words view reports no
 * errors, with no separate apply step. Help picks a topic key from the current resource type.
 */
using System.Collections.Generic;
using System.Windows;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core.Resources;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Dialogs
{
	/// <summary>
	/// Interaction logic for WordsListEditorDialog.xaml
	/// </summary>
	public partial class WordsListEditorDialog
	{
		#region Constructors

		public WordsListEditorDialog()
		{
			InitializeComponent();

			// Starts the shared CanFinish flag as true, the state the view model's export command
			// checks before writing.
			CanFinish = true;
		}

		#endregion

		#region Properties

		public string TitleText
		{
			get { return ViewModel.Title; }
		}

		public LanguageResourceType Type
		{
			get { return ViewModel.Type; }
			set { ViewModel.Type = value; }
		}

		public List<string> TextList
		{
			get { return ViewModel.TextList; }
			set { ViewModel.TextList = value; }
		}

		public List<string> DefaultTextList
		{
			get { return ViewModel.DefaultTextList; }
			set { ViewModel.DefaultTextList = value; }
		}

		public bool CanFinish
		{
			get { return ViewModel.CanFinish; }
			set
			{
				// Writes through only on an actual change.
				if (ViewModel.CanFinish != value)
				{
					ViewModel.CanFinish = value;
				}
			}
		}

		protected WordsListEditorViewModel ViewModel
		{
			get { return Resources["ViewModel"] as WordsListEditorViewModel; }
		}

		#endregion

		#region Event handlers

		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			//we need to check validity before accepting
			if(WordsListView.HasErrors)
			{
				// Same shared error text as the other recognizer editors. Returning early leaves
				// DialogResult unset.
				GlobalServices.MessageService.ShowError(StringResources.RecognizersEditorDialog_CorrectErrors);
				return;
			}
			
			DialogResult = true;
		}

		private void HelpButton_Click(object sender, RoutedEventArgs e)
		{
			var activeFast = "";
			// Maps each of the three list types to its help topic. Any other type leaves
			// activeFast at its initial value.
			switch (ViewModel.Type)
			{
				case LanguageResourceType.Abbreviations:
					activeFast = "TMSettings_Abbreviations";
					break;
				case LanguageResourceType.OrdinalFollowers:
					activeFast = "TMSettings_Ordinal_Followers";
					break;
				case LanguageResourceType.Variables:
					activeFast = "TMSettings_Variables";
					break;
			}
			GlobalServices.HelpService.ShowContextHelp(activeFast);
		}

		#endregion
	}
}
