namespace Garletor.TranslationStudio.Common.TranslationMemory.Events
{
    /// <summary>
    /// Published when a project's translation providers gain their first machine translation provider.
    /// </summary>
    public class FirstMachineTranslationProviderAddedEvent
    {
    }
}
