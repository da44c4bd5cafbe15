/*
 * Contract whose single method registers the implementer for a start-up event.
 */
namespace Garletor.TranslationStudio.UI.Start.RSS
{
    public interface IRssService
    {
        void RegisterToStartUpEvent();
    }
}
