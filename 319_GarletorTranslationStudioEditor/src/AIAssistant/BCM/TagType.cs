/*
 * Distinguishes opening, closing and standalone tags, the kind that DrawTag receives.
 */
namespace Garletor.TranslationStudio.Editor.AIAssistant.BCM
{
	public enum TagType
	{
		Opening,
		Closing,
		Standalone
	}
}
