/*
 * Holds the window and page titles, description and icons as plain settable properties behind the
 * IPageResources interface.
 */
using System.Drawing;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.API;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Impl
{
	public class PageResources : IPageResources
	{
		public string WindowTitle { get; set; }

		public Icon WindowIcon { get; set; }

		public string PageTitle { get; set; }

		public string PageDescription { get; set; }

		public Icon PageIcon { get; set; }
	}
}
