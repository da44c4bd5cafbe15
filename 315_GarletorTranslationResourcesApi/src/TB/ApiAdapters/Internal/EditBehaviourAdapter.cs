using System.Windows.Forms;
using Garletor.TranslationResourcesApi.TB.ApiAdapters.Public;
using Garletor.TranslationResourcesApi.TB.Behaviours;
using PublicEditBehaviour = MideLix.API.TranslationResources.Terminology.Behaviours.Interfaces.IEditBehaviour;

namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Internal
{
    /// <summary>
    /// Represents an API terminology provider behaviour adapter for edit behaviour on the public API.
    /// </summary>
    internal class EditBehaviourAdapter : IEditTerminologyProviderBehaviour
    {
        private readonly PublicEditBehaviour _editBehaviour;

        /// <summary>
        /// Constructs a new instance of the <see cref="EditBehaviourAdapter">behaviour adapter</see>.
        /// </summary>
        /// <param name="editBehaviour">The public API termbase behaviour.</param>
        public EditBehaviourAdapter(PublicEditBehaviour editBehaviour)
        {
            // A null behaviour is accepted here; Edit then returns false.
            _editBehaviour = editBehaviour;
        }

        /// <summary>
        /// Edits the specified terminology provider.
        /// </summary>
        /// <param name="owner">The parent handle.</param>
        /// <param name="terminologyProvider">The terminology provider.</param>
        /// <returns>
        ///   <c>true</c> if the provider was succesfully edited; otherwise <c>false</c>.
        /// </returns>
        public bool Edit(IWin32Window owner, ITerminologyProvider terminologyProvider)
        {
            // The owner is used without a null check, so a null owner throws when the behaviour is
            // set. A provider that cannot be unwrapped is passed on as null.
            return _editBehaviour?.Edit(owner.Handle, terminologyProvider.ToPublicTerminologyProvider()) ?? false;
        }
    }
}
