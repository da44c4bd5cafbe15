/*
 * Wraps a terms view as an internal UI control and returns the view itself as Control; Dispose
 * does nothing, so disposing the adapter leaves the view untouched.
 */
using Garletor.Desktop.Platform;
using MideLix.API.TranslationResources.Terminology;

namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Internal
{
    public sealed class InternalUIControlAdapter : IInternalUIControl
    {
        readonly ITermsView _view;

        public InternalUIControlAdapter(ITermsView view)
        {
            _view = view;
        }

        public object Control
        {
            get { return _view; }
        }

        public void Dispose()
        {
        }
    }
}
