namespace Garletor.MultiTerm.Core.JsonProcessor
{
    /// <summary>
    /// Details of one language index of a termbase definition ("languageIndexDetails"). No caller
    /// reads its contents yet.
    /// </summary>
    public class LanguageIndexModel
    {
    }
}
