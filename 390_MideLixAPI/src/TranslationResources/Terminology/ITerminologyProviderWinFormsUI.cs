using System;

namespace MideLix.API.TranslationResources.Terminology
{
    /// <summary>
    /// The screens of a terminology provider type: its name, how a provider is shown, and the
    /// behaviours (browse, create, edit) it offers.
    /// </summary>
    public interface ITerminologyProviderWinFormsUI
    {
        string TypeName { get; }

        bool SupportsTerminologyProviderUri(Uri terminologyProviderUri);

        TerminologyProviderDisplayInfo GetDisplayInfo(Uri terminologyProviderUri);

        /// <summary>
        /// The behaviour of type T (a behaviour interface of Behaviours.Interfaces), or null when the
        /// UI does not offer it.
        /// </summary>
        T GetBehaviour<T>();
    }
}
