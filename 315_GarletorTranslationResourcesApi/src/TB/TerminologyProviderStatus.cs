/*
 * Tracks whether a terminology provider is connected, along with an error message, and keeps the
 * two loosely in sync through the IsConnected setter.
 */
namespace Garletor.TranslationResourcesApi.TB
{
    public class TerminologyProviderStatus
    {
        private bool _isConnected;
        public TerminologyProviderStatus(bool isConnected = true, string errorMessage = null)
        {
            // This assigns the field rather than the property, so an error passed alongside true
            // is kept.
            _isConnected = isConnected;
            ErrorMessage = errorMessage;
        }
        public bool IsConnected
        {
            get
            {
                return _isConnected;
            }
            set
            {
                _isConnected = value;
                
                // ErrorMessage is reset on existing API
                if (_isConnected)
                {
                    ErrorMessage = null;
                }
            }
        }
 
        public string ErrorMessage { get; set; }
    }
}
