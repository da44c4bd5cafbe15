using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WindowInteropHelper = System.Windows.Interop.WindowInteropHelper;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Views;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// A file-based language resource group (a language resources template in a file of its own) in the translation
	/// memory manager, listed in its explorer's language resources folder and kept in the manager's repository.
	/// </summary>
	internal class FileBasedLanguageResourceGroupTemplateManagementObject : ILanguageResourceGroupTemplateManagementObject, IRemoveableManagementObject
	{
		private readonly TranslationMemoryManagementService _service;

		public FileBasedLanguageResourceGroupTemplateManagementObject(FileBasedLanguageResourcesTemplate template, TranslationMemoryManagementService service)
		{
			Template = template;
			_service = service;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Edits a language resources template in a window owned by the owner window; true when the user finishes
		/// (the language resource settings window, a WPF window, made only when called).
		/// </summary>
		internal static Func<ILanguageResourcesTemplate, IWin32Window, bool> EditTemplate { get; set; } =
			(template, ownerWindow) => ShowLanguageResourceSettingsWindow(template, ownerWindow);

		public FileBasedLanguageResourcesTemplate Template { get; private set; }

		public ILanguageResourcesTemplate LanguageResourcesTemplate => Template;

		public string FilePath => Template.FilePath;

		/// <summary>
		/// The template's name; the name of its file when it has none.
		/// </summary>
		public string Name => string.IsNullOrEmpty(Template.Name) ? Path.GetFileNameWithoutExtension(FilePath) : Template.Name;

		public string Description => Template.Description;

		public Uri Uri => new Uri(Path.GetFullPath(FilePath));

		public Icon Icon => ImageResources.LanguageResourceTemplate;

		/// <summary>
		/// Takes the group off the manager's list and out of its repository; its file stays.
		/// </summary>
		public void Remove()
		{
			_service.Remove(this);
		}

		/// <summary>
		/// Shows the group's properties in the language resource settings window, on a copy read from its file: when
		/// the user finishes, the copy is written to the file and becomes the group's template; when the user
		/// cancels, nothing changes.
		/// </summary>
		public void ShowPropertiesDialog(IWin32Window ownerWindow)
		{
			var copy = new FileBasedLanguageResourcesTemplate(FilePath);
			if (!EditTemplate(copy, ownerWindow))
			{
				return;
			}
			copy.Save();
			Template = copy;
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
		}

		private static bool ShowLanguageResourceSettingsWindow(ILanguageResourcesTemplate template, IWin32Window ownerWindow)
		{
			var window = new LanguageResourceSettingsWindow { LanguageResourceTemplate = template };
			if (ownerWindow != null)
			{
				new WindowInteropHelper(window).Owner = ownerWindow.Handle;
			}
			return window.ShowDialog() == true;
		}
	}
}
