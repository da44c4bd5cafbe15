/*
 * The callback type for changes of the auto-translating state; it passes the new true or false
 * value.
 */
namespace Garletor.TranslationStudio.Api.Editor
{
	public delegate void AutoTranslatingStateChangedEventHandler(bool autoTrnslating);
}
