/*
 * Maps a service fail reason into a CustomReasonException.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;

namespace Garletor.TranslationStudio.LanguageCloud.ExceptionParsers
{
    public interface ICustomReasonException
    {
        CustomReasonException ConvertToCustomException(FailReason reason);
    }
}
