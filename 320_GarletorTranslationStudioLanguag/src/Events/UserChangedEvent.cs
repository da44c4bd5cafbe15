/*
 * Event with no data; its type alone carries the signal.
 */
namespace Garletor.TranslationStudio.LanguageCloud.Events
{
	public class UserChangedEvent
	{
		public UserChangedEvent()
		{
		}
	}
}
