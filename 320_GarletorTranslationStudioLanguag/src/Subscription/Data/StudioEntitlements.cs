/*
 * Subscription entitlement names that take the default values 0 to 4 in declared order, so
 * reordering them changes their numbers.
 */
namespace Garletor.TranslationStudio.LanguageCloud.Subscription.Data
{
    public enum StudioEntitlements : int
    {
        STUDIO_SUBSCRIPTION_PROFESSIONAL_EXPERT,
        STUDIO_SUBSCRIPTION_PROFESSIONAL,
        STUDIO_SUBSCRIPTION_FREELANCE_EXPERT,
        STUDIO_SUBSCRIPTION_FREELANCE,
        STUDIO_SUBSCRIPTION_STARTER
    }
}
