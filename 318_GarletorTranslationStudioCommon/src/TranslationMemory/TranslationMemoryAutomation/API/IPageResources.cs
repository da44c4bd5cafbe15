/*
 * Settable titles, a description and icons for a window and the page shown in it.
 */
using System.Drawing;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.API
{
	public interface IPageResources
	{
		string WindowTitle { get; set; }
		Icon WindowIcon { get; set; }
		string PageTitle { get; set; }
		string PageDescription { get; set; }
		Icon PageIcon { get; set; }
	}
}
