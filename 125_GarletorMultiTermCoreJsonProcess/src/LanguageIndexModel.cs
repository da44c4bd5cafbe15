namespace Garletor.MultiTerm.Core.JsonProcessor
{
    /// <summary>
    /// Details of one language index of a termbase definition ("languageIndexDetails"). No caller
    /// reads its contents.
    /// </summary>
    public class LanguageIndexModel
    {
    }
}
