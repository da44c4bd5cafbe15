namespace Garletor.TranslationResourcesApi.TB.Behaviours
{
    using System;
    using System.Windows.Forms;
    using TranslationResourcesApi;

    /// <summary>
    /// Plugin may not implement this. Primarily a factory behaviour for the create Term base API call
    /// </summary>
    public interface ITerminologyProviderBehaviourFactory
    {
        /// <summary>
        /// Gets a create terminology provider behaviour
        /// </summary>
        /// <param name="createTerminologyProvider">The action for Create func</param>
        /// <returns>A create behaviour</returns>
        ICreateTerminologyProviderBehaviour GetCreateBehaviour(Func<ITerminologyProvider> createTerminologyProvider);

        /// <summary>
        /// Gets an edit terminology provider behaviour
        /// </summary>
        /// <param name="editTerminologyProvider">The action for Edit func</param>
        /// <returns>An edit behaviour</returns>
        IEditTerminologyProviderBehaviour GetEditBehaviour(Func<IWin32Window, ITerminologyProvider, bool> editTerminologyProvider);
    }

    /// <summary>
    /// Behaviour used when a new termbase is created through the create API.
    /// </summary>
    public interface ICreateTerminologyProviderBehaviour : ITerminologyProviderBehaviour
    {
        /// <summary>
        /// Action that handles Create func
        /// </summary>
        /// <returns>An ITerminologyProvider object</returns>
        ITerminologyProvider Create();
    }

    /// <summary>
    /// Behaviour that edits the settings of an existing provider.
    /// </summary>
    public interface IEditTerminologyProviderBehaviour : ITerminologyProviderBehaviour
    {
        /// <summary>
        /// Returns true if the provider was changed, false if the edit was cancelled.
        /// </summary>
        bool Edit(IWin32Window owner, ITerminologyProvider terminologyProvider);
    }
}
