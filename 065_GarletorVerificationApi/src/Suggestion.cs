using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.Verification.Api
{
    /// <summary>
    /// A change a verifier suggests: the markup to put in place of the content between two locations of the message.
    /// </summary>
    public class Suggestion
    {
        public Suggestion(IMessageLocation fromLocation, IMessageLocation uptoLocation, IAbstractMarkupData suggestionMarkup)
        {
            FromLocation = fromLocation;
            UptoLocation = uptoLocation;
            SuggestionMarkup = suggestionMarkup;
        }

        public IMessageLocation FromLocation { get; }

        public IMessageLocation UptoLocation { get; }

        public IAbstractMarkupData SuggestionMarkup { get; }
    }
}
