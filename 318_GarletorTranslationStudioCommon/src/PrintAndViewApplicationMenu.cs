/*
 * Describes a Print and View application menu with one print preview entry. It is placed before
 * the setup menu and after the Save menu.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.TranslationStudio.Common
{
	internal class PrintAndViewApplicationMenu : IApplicationMenu
	{
		public string Id
		{
			get
			{
				return "TranslationStudio.File.PrintAndView";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FileMenu_PrintAndView_Name;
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
				// This matches SaveApplicationMenu.Id, so the menu follows the Save menu.
				return "TranslationStudio.File.SaveMenu";
			}
		}

		public void FillMenu(IMenu menu)
		{
			menu.Add("FileRibbonTab_PrintPreviewAction");
		}
	}
}
