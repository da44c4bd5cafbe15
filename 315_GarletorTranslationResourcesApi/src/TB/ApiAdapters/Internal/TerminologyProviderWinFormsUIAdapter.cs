/*
 * Wraps a public WinForms provider UI for internal callers. Browse asks the public browse
 * behaviour for providers and wraps each result in a TerminologyProviderAdapter. GetBehaviour
 * turns requests for the internal edit and create behaviours into the matching public behaviours
 * wrapped in adapters, and any other type gets default. Display info is converted to the internal
 * form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.TranslationResourcesApi.TB.Behaviours;
using MideLix.API.TranslationResources.Terminology;
using MideLix.API.TranslationResources.Terminology.Behaviours.Interfaces;

namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Internal
{
    /// <summary>
    /// Adapter class for internal implementations to be adapted to the new public API, and vice versa.
    /// </summary>
    internal class TerminologyProviderWinFormsUIAdapter : ITerminologyProviderWinFormsUI
    {
        private readonly MideLix.API.TranslationResources.Terminology.ITerminologyProviderWinFormsUI _terminologyProviderWinFormsUI;

        public TerminologyProviderWinFormsUIAdapter(MideLix.API.TranslationResources.Terminology.ITerminologyProviderWinFormsUI terminologyProviderWinFormsUI)
        {
            _terminologyProviderWinFormsUI = terminologyProviderWinFormsUI;
        }

        public string TypeName
        {
            get { return _terminologyProviderWinFormsUI.TypeName; }
        }

        public ITerminologyProvider[] Browse(IWin32Window owner)
        {
            var browseBehaviour = _terminologyProviderWinFormsUI.GetBehaviour<IBrowseBehaviour>();
            // The owner window is passed on only as its native handle.
            var results = browseBehaviour.Browse(owner.Handle);
            // A null result stays null instead of becoming an empty array.
            return results == null ? null : results.Select(provider => new TerminologyProviderAdapter(provider)).ToArray();
        }

        public T GetBehaviour<T>() where T : ITerminologyProviderBehaviour
        {
            // An exact type comparison, so only these two interface types match; any other type,
            // including a derived one, falls through to default.
            if (typeof(T) == typeof(IEditTerminologyProviderBehaviour))
            {
               var editBehaviour = _terminologyProviderWinFormsUI.GetBehaviour<IEditBehaviour>();
               // The cast through object is needed because the compiler cannot convert the adapter
               // to the open type T; the typeof check has already chosen this branch.
               return (T)(object)(new EditBehaviourAdapter(editBehaviour));
            }

            if (typeof(T) == typeof(ICreateTerminologyProviderBehaviour))
            {
                var createBehaviour = _terminologyProviderWinFormsUI.GetBehaviour<ICreateBehaviour>();
                return (T)(object)(new CreateBehaviourAdapter(createBehaviour));
            }

            // For an interface type T this is null, so callers get null for unsupported
            // behaviours.
            return default(T);
        }

        public TerminologyProviderDisplayInfo GetDisplayInfo(Uri terminologyProviderUri)
        {
            // Null display info from the wrapped UI becomes null.
            return _terminologyProviderWinFormsUI.GetDisplayInfo(terminologyProviderUri).ToInternalDisplayInfo();
        }

        public bool SupportsTerminologyProviderUri(Uri terminologyProviderUri)
        {
            return _terminologyProviderWinFormsUI.SupportsTerminologyProviderUri(terminologyProviderUri);
        }
    }
}
