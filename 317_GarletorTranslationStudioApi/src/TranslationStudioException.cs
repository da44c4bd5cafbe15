/*
 * Studio exception type for this API, built from a message only.
 */
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Api
{
    public class TranslationStudioException : StudioException
    {
        public TranslationStudioException(string message)
            : base(message)
        {

        }
    }
}
