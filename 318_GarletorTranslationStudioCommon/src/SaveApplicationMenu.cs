/*
 * Describes the Save application menu, placed before the setup menu and after the New menu. It
 * lists three save actions.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.TranslationStudio.Common
{
	internal class SaveApplicationMenu : IApplicationMenu
	{
		public string Id
		{
			get
			{
				// PrintAndViewApplicationMenu uses this id as its InsertAfter anchor.
				return "TranslationStudio.File.SaveMenu";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FileMenu_Save_Name;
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
				return "TranslationStudio.File.NewMenu";
			}
		}

		public void FillMenu(IMenu menu)
		{
			menu.Add("SaveAllDocumentsAction");
			menu.Add("SaveDocumentCopyAs");
			menu.Add("SaveSourceAs");
		}
	}
}
