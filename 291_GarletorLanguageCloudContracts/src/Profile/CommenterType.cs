/*
 * Names the two commenter kinds, TranslationSystem and Customer, numbered 0 and 1.
 */
namespace Garletor.LanguageCloud.Contracts.Profile;

public enum CommenterType
{
    TranslationSystem, Customer
}
