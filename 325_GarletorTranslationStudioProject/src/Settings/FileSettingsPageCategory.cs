/*
 * Registers a file settings category in the settings dialog and fills it with one general page for
 * a single translatable file. The metadata class points the dialog at the category type; the
 * category holds the file and its services, and adds the page when it is initialised.
 */
using System;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces.Settings;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	internal class FileSettingsPageCategoryInfo : ISettingsPageCategoryMetadata
	{
		public string Id => "FileSettings_Category";

		public string Name { get; set; } = StringResources.FileSettings_Category;

		public string Description { get; set; } = StringResources.FileSettings_Category_Description;

		public System.Drawing.Icon Icon { get; set; } = ImageResources.FileSettings_Category_Icon;

		public Type SettingsPageCategoryType => typeof(FileSettingsPageCategory);

		/// <summary>
		/// An empty parent id, together with IsRoot being false, is what the settings host receives
		/// for where to place this category; no ordering hints are given.
		/// </summary>
		public string ParentSettingsPageCategoryId => string.Empty;

		public string HelpTopic => string.Empty;

		public string InsertBefore => string.Empty;

		public string InsertAfter => string.Empty;

		public bool IsRoot => false;
	}

	internal class FileSettingsPageCategory : AbstractSettingsPageCategory
	{
		private readonly ITranslatableFile _translatableFile;
		private readonly IMessageService _messageService;
		private readonly IDefaultFilterManagerProvider _filterManagerProvider;
		private readonly IEditorService _editorService;

		/// <summary>
		/// The editor service is not injected but resolved from the plugin manager at construction,
		/// so the plugin manager must be ready before this category is created.
		/// </summary>
		public FileSettingsPageCategory(ITranslatableFile translatableFile, IMessageService messageService, IDefaultFilterManagerProvider filterManagerProvider)
		{
			_translatableFile = translatableFile;
			_messageService = messageService;
			_filterManagerProvider = filterManagerProvider;
			_editorService = StudioPluginManager.Resolve<IEditorService>();
		}

		/// <summary>
		/// The page receives the constructor-supplied file, message service and filter manager
		/// provider plus the resolved editor service; "File_Settings_File" is passed last alongside
		/// the id, title and description.
		/// </summary>
		protected override void OnInit(ISettingsPageCategorySite site)
		{
			AddSettingsPage(new SettingsPageReference(new GeneralFileSettingsPage(_translatableFile, _messageService, _filterManagerProvider, _editorService),
				"FileSettings_General", StringResources.FileSettings_General, 
				StringResources.FileSettings_General_Description, "File_Settings_File"));
		}
	}
}
