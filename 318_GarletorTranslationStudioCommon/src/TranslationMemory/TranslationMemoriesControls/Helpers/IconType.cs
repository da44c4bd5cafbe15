/*
 * Icon kinds a translation memories control can show: information or warning.
 */
namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Helpers
{
	public enum IconType
	{
		Information,
		Warning
	}
}
