namespace MideLix.API.TranslationResources.Terminology.Behaviours.Interfaces
{
    /// <summary>
    /// Creates a new termbase.
    /// </summary>
    public interface ICreateBehaviour
    {
        /// <summary>
        /// The new provider, or null when nothing was created.
        /// </summary>
        ITerminologyProvider Create();
    }
}
