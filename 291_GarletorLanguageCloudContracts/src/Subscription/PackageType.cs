/*
 * Lists three package kinds numbered 0 to 2, with PUBLIC as the default.
 */
namespace Garletor.LanguageCloud.Contracts.Subscription
{
    public enum PackageType
    {
        PUBLIC, PRIVATE, CUSTOM
    }
}
