/*
 * Names the four kinds of hit list node: source, target, field and termbase.
 */
namespace Garletor.TranslationStudio.Terminology
{
    public enum HitListNodeType
    {
        Source,
        Target,
        Field,
        Termbase
    }
}
