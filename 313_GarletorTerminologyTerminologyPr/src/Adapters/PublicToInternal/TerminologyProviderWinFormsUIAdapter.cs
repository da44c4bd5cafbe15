/*
 * Lets internal code use a public WinForms terminology provider UI. Browse, display info and URI
 * checks are forwarded, and each public provider is wrapped in a TerminologyProviderAdapter.
 * Editing and creating are not exposed as methods. Instead, the constructor checks whether the
 * public UI implements the edit or create interface and, if so, registers a matching behaviour
 * with the host, which GetBehaviour looks up later.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Garletor.Terminology.TerminologyProvider.Core.Adapters.PublicToInternal
{
    using Garletor.TranslationResourcesApi.TB;
    using Garletor.TranslationResourcesApi.TB.Behaviours;

    internal class TerminologyProviderWinFormsUIAdapter : ITerminologyProviderWinFormsUI
    {
        private readonly Core.ITerminologyProviderWinFormsUI _publicTerminologyProviderWinFormsUI;
        private readonly ITerminologyProviderBehaviourFactory _terminologyProviderBehaviourFactory;
        private readonly ITerminologyProviderBehaviourHost _terminologyProviderBehaviourHost;

        public TerminologyProviderWinFormsUIAdapter(
            Core.ITerminologyProviderWinFormsUI terminologyProviderWinFormsUI,
            ITerminologyProviderBehaviourFactory terminologyProviderBehaviourFactory,
            ITerminologyProviderBehaviourHost terminologyBehaviourHost)
        {
            _publicTerminologyProviderWinFormsUI = terminologyProviderWinFormsUI;
            _terminologyProviderBehaviourFactory = terminologyProviderBehaviourFactory;
            _terminologyProviderBehaviourHost = terminologyBehaviourHost;
            // Registration runs once, so the behaviours available depend on the interfaces the
            // public UI implements at construction.
            RegisterBehaviours();
        }

        public string TypeName => _publicTerminologyProviderWinFormsUI.TypeName;

        public ITerminologyProvider[] Browse(IWin32Window owner)
        {
            var publicTerminologyProviders =
                _publicTerminologyProviderWinFormsUI.Browse(owner);

            // A null result from the public Browse becomes an empty array, so callers can iterate
            // without a null check. Null elements inside a non-null result are still wrapped.
            if (publicTerminologyProviders == null)
                return [];
            var terminologyProviders =
                publicTerminologyProviders.Select(terminologyProvider => new TerminologyProviderAdapter(terminologyProvider)).ToArray<ITerminologyProvider>();
            return terminologyProviders;
        }

        public TerminologyProviderDisplayInfo GetDisplayInfo(Uri terminologyProviderUri)
        {
            var displayInfo = _publicTerminologyProviderWinFormsUI.GetDisplayInfo(terminologyProviderUri);

            if (displayInfo == null)
            {
                return null;
            }

            // Only Name and TooltipText are carried across, and a null display info stays null.
            return new TerminologyProviderDisplayInfo
            {
                Name = displayInfo.Name,
                TooltipText = displayInfo.TooltipText,
            };
        }

        public bool SupportsTerminologyProviderUri(Uri terminologyProviderUri)
        {
            return _publicTerminologyProviderWinFormsUI.SupportsTerminologyProviderUri(terminologyProviderUri);
        }

        public T GetBehaviour<T>() where T : ITerminologyProviderBehaviour
        {
            // The type is looked up in the host, not in this adapter, so only behaviours
            // registered with the host are found.
            return _terminologyProviderBehaviourHost.GetBehaviour<T>();
        }

        private void RegisterBehaviours()
        {
            if (_publicTerminologyProviderWinFormsUI is Core.ITerminologyProviderWinFormsUIWithEdit terminologyProviderWinFormsUIWithEdit)
            {
                // The edit callback receives an internal provider and converts it back with
                // ToPublicTerminologyProvider, so a provider that came from this UI is handed to
                // Edit as its original public object.
                var editTerminologyProviderBehaviour =
                    _terminologyProviderBehaviourFactory.GetEditBehaviour((w, p) =>
                        terminologyProviderWinFormsUIWithEdit.Edit(w, p.ToPublicTerminologyProvider()));

                _terminologyProviderBehaviourHost.RegisterBehaviour(editTerminologyProviderBehaviour);
            }

            // The edit and create checks are independent, so a UI implementing both interfaces
            // gets both behaviours.
            if (_publicTerminologyProviderWinFormsUI is Core.ITerminologyProviderWinFormsUIWithCreate
                terminologyProviderWinFormsUiWithCreate)
            {
                // A null from Create is returned as null rather than wrapped, unlike the factory
                // adapter, which wraps whatever it receives.
                Func<Garletor.TranslationResourcesApi.TB.ITerminologyProvider> createFunc = () =>
                {
                    var terminologyProvider = terminologyProviderWinFormsUiWithCreate.Create();
                    {
                        if (terminologyProvider == null)
                            return null;
                        return new TerminologyProviderAdapter(terminologyProvider);
                    }
                };

                var createTerminologyProviderBehaviour =
                    _terminologyProviderBehaviourFactory.GetCreateBehaviour(createFunc);
                _terminologyProviderBehaviourHost.RegisterBehaviour(createTerminologyProviderBehaviour);
            }
        }
    }
}
