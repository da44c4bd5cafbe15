using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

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

		public FileBasedLanguageResourcesTemplate Template { get; }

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
		/// The group's properties are edited in the language resource settings window, which waits
		/// (LANGUAGE_RESOURCE_TEMPLATES: the window's XAML and its language resources views are in no part).
		/// </summary>
		public void ShowPropertiesDialog(IWin32Window ownerWindow)
		{
			throw new NotSupportedException("The language resource group's properties window waits: the language resource settings window and its views are in no part.");
		}
	}
}
