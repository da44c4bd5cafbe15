/*
 * Lists three quote states; QUOTED is zero and therefore the default value.
 */
namespace Garletor.LanguageCloud.Contracts.Project
{
    public enum FPSQuoteEnum
    {
        QUOTED,
        NOT_QUOTED,
        WAITING_FOR_QUOTE
    }
}
