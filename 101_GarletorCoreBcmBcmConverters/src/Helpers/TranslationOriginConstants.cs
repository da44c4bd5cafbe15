/*
 * Holds a single shared string constant; nothing else is declared here.
 */
namespace Garletor.Core.Bcm.BcmConverters.Helpers;

public static class TranslationOriginConstants
{
    public const string SidContextMatch = "garletor-sid-context-match";
}
