using System;

namespace MideLix.API.TranslationResources.Terminology.Behaviours.Interfaces
{
    /// <summary>
    /// Edits the settings of a terminology provider.
    /// </summary>
    public interface IEditBehaviour
    {
        /// <summary>
        /// True when the provider was changed.
        /// </summary>
        bool Edit(IntPtr owner, ITerminologyProvider terminologyProvider);
    }
}
