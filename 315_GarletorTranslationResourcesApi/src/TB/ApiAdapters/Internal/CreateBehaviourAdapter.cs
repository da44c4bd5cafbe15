using System.Windows.Forms;
using Garletor.TranslationResourcesApi.TB.Behaviours;
using PublicCreateBehaviour = MideLix.API.TranslationResources.Terminology.Behaviours.Interfaces.ICreateBehaviour;

namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Internal
{
    /// <summary>
    /// Represents an terminology provider behaviour adapter for create behaviour on the public API.
    /// </summary>
    internal class CreateBehaviourAdapter : ICreateTerminologyProviderBehaviour
    {
        private readonly PublicCreateBehaviour _createBehaviour;

        /// <summary>
        /// Constructs a new instance of the <see cref="CreateBehaviourAdapter">behaviour adapter</see>.
        /// </summary>
        /// <param name="createBehaviour">The internal termbase behaviour.</param>
        public CreateBehaviourAdapter(PublicCreateBehaviour createBehaviour)
        {
            _createBehaviour = createBehaviour;
        }

        /// <summary>
        /// Create a new termbase, returns a new instance of a terminology provider.
        /// </summary>
        /// <returns>The new terminology provider.</returns>
        public ITerminologyProvider Create()
        {
            // The public behaviour is called directly, so a null behaviour given to the
            // constructor throws here.
            var publicTerminologyProvider = _createBehaviour.Create();            
            // A null public provider is passed back as null instead of being wrapped.
            return publicTerminologyProvider == null ? null : new TerminologyProviderAdapter(publicTerminologyProvider);
        }
    }
}
