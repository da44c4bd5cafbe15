/*
 * Describes the Open menu of the application menu. It supplies its id, its localized name and its
 * placement before the setup menu. FillMenu adds action ids for packages, projects, documents,
 * translation memories, language resources and alignment files.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.TranslationStudio.Common
{
	internal class OpenApplicationMenu : IApplicationMenu
	{
		public string Id
		{
			get
			{
				return "TranslationStudio.File.OpenMenu";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FileMenu_Open_Name;
			}
		}

		public string InsertBefore
		{
			get
			{
				return "ApplicationMenu.Setup";
			}
		}

		public string InsertAfter
		{
			get
			{
				return string.Empty;
			}
		}

		public void FillMenu(IMenu menu)
		{
			// The entries are added in the order listed.
			menu.Add("OpenPackageAction");
			menu.Add("OpenProjectAction");
			menu.Add("ProjectServer.OpenServerProjectAction");
			menu.Add("OpenDocumentAction");

			menu.Add("OpenTranslationMemoryAction");
			menu.Add("OpenServerBasedTranslationMemoryAction");
			menu.Add("OpenLanguageResourceAction");

			menu.Add("AlignmentEditorView_OpenAlignmentAction");
			menu.Add("AlignmentEditorView_OpenRetrofitAction");
		}
	}
}
