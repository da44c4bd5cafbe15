/*
 * View model behind the word-list dialog. It keeps the editable TextList, the DefaultTextList used
 * for reset, a CanFinish flag and a title derived from the resource type. Import and export go
 * through an injected word-list service, and errors are reported through an injected message
 * service. Import replaces TextList only when the service reports success. Export is offered only
 * for a non-empty list and is refused while CanFinish is false.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Services;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Dialogs
{
	public class WordsListEditorViewModel : ViewModelBase
	{		
		private readonly IWordListImportExportService _wordListImportExportService;
		private readonly IMessageService _messageService;

		#region Constructors

		/// <summary>
		/// Parameterless form, as needed when XAML creates the view model as a resource. It
		/// supplies the concrete import/export service and the global message service.
		/// </summary>
		public WordsListEditorViewModel():this(new WordListImportExportService(), GlobalServices.MessageService)
		{
			
		}

		/// <summary>
		/// Both lists start as empty lists, so CanExecuteExport can read TextList.Count before any
		/// caller assigns data.
		/// </summary>
		public WordsListEditorViewModel(IWordListImportExportService wordListInportExportService, IMessageService messageService)
		{
			_wordListImportExportService = wordListInportExportService;
			_messageService = messageService;
			TextList = new List<string>();
			DefaultTextList = new List<string>();
			ResetToDefaultsCommand = new RelayCommand(ExecuteResetToDefaults, () => true);
			ExportCommand = new RelayCommand(ExecuteExport, CanExecuteExport);
			ImportCommand = new RelayCommand(ExecuteImport, () => true);
		}

		#endregion

		#region Properties

		public List<string> TextList
		{
			get { return Get(() => TextList); }
			set { Set(() => TextList, value); }
		}

		public List<string> DefaultTextList
		{
			get { return Get(() => DefaultTextList); }
			set { Set(() => DefaultTextList, value); }
		}

		public bool CanFinish
		{
			get { return Get(() => CanFinish); }
			set { Set(() => CanFinish, value); }
		}

		public ICommand ResetToDefaultsCommand { get; }

		public ICommand ExportCommand { get; }

		public ICommand ImportCommand { get; }

		public LanguageResourceType Type
		{
			get { return Get(() => Type); }
			set
			{
				Set(() => Type, value);
				// Setting Type always recomputes Title from a resource key. For Variables the key
				// is "WordListEditorDialogTitle_Variables".
				Title = StringResources.ResourceManager.GetString(string.Format("WordListEditorDialogTitle_{0}", value));
			}
		}

		public string Title
		{
			get { return Get(() => Title); }
			private set { Set(() => Title, value); }
		}

		#endregion

		#region Members

		private void ExecuteImport()
		{
			// The service returns the list and a success flag together. On failure, such as a
			// cancelled import, TextList keeps its current contents.
			var ( wordList, result )= _wordListImportExportService.ImportWordList();
			if (result)
			{
				TextList = wordList;
			}
		}

		private bool CanExecuteExport()
		{
			// An empty list disables Export. For example, after importing three words the count is
			// 3 and export becomes available.
			return TextList.Count != 0;
		}

		private void ExecuteExport()
		{
			// Gives the same error as the dialog's OK path, so a list flagged as not finishable is
			// never written out.
			if (!CanFinish)
			{
				_messageService.ShowError(StringResources.RecognizersEditorDialog_CorrectErrors);
				return;
			}

			_wordListImportExportService.ExportWordList(TextList);
		}

		private void ExecuteResetToDefaults()
		{
			// Copies into a new list, so later edits to TextList do not change DefaultTextList.
			TextList = new List<string>(DefaultTextList);
		}

		#endregion
	}
}
