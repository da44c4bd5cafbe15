/*
 * Asks the user for a language resource group file and opens it as a template through the
 * translation memory management service. SelectTemplate sets FilePath through the virtual
 * GetFilePath, opens the group, then reads the template description as a test. If that read
 * throws, it shows an error and returns null.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using System;
using System.Windows.Forms;
using Garletor.TranslationStudio.Common;
using IWin32Window = System.Windows.Forms.IWin32Window;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.LanguageResourcesSettings
{
	public class LanguageResourceTemplateSelector : ILanguageResourceTemplateSelector
	{
		private readonly IWin32Window _window;
		public LanguageResourceTemplateSelector(IWin32Window window)
		{
			_window = window;
		}

		public string FilePath { get; set; }

		/// <summary>
		/// This method is virtual so a subclass can set FilePath another way. SelectTemplate reads
		/// only FilePath afterwards.
		/// </summary>
		protected virtual void GetFilePath(IWin32Window window)
		{
			FilePath = CommonPaths.OpenLanguageResourceGroup(_window);
		}

		public ILanguageResourcesTemplate SelectTemplate(ITranslationMemoryManagementService service,
			IMessageService messageService)
		{
			GetFilePath(_window);
			if (FilePath != null)
			{
				var template = service.OpenLanguageResourceGroup(FilePath);
				try
				{
					// The value is discarded. The read only tests whether the template can be
					// accessed, and a null template skips the test.
					var templateName = template?.LanguageResourcesTemplate.Description;
				}
				catch (Exception)
				{
					messageService.ShowError(StringResources.OpenLanguageResourceGroup_InvalidFile);
					return null;
				}

				// Only reached when the template could be read; after an error null is
				// returned instead.
				return template?.LanguageResourcesTemplate;
			}
			return null;
		}
	}
}
