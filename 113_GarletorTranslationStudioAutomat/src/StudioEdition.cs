/*
 * Editions a license can be; CurrentEdition returns only None, Professional, Freelance, Express,
 * Subscription or Unknown.
 */
namespace Garletor.TranslationStudioAutomation.Licensing
{
    public enum StudioEdition
    {
        None,
        Professional,
        Freelance,
        Express,
        Subscription,
        Unknown,
        Students,
        GlobalView,
        Node,
        AuthorTranslate,
        ProReadOnly,
        DrarovexTranslator
    }
}
