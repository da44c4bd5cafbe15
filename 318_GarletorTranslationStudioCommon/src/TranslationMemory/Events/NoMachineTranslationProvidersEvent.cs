namespace Garletor.TranslationStudio.Common.TranslationMemory.Events
{
    /// <summary>
    /// Published when a project's translation providers are left with no machine translation provider.
    /// </summary>
    public class NoMachineTranslationProvidersEvent
    {
    }
}
