using System;

namespace MideLix.API.TranslationResources.Terminology.Behaviours.Interfaces
{
    /// <summary>
    /// Lets the user pick terminology providers.
    /// </summary>
    public interface IBrowseBehaviour
    {
        /// <summary>
        /// The providers chosen, or null when the user cancelled.
        /// </summary>
        ITerminologyProvider[] Browse(IntPtr owner);
    }
}
