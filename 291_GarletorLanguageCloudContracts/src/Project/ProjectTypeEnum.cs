/*
 * Has one member, so TranslationProject is both its only name and its default value.
 */
namespace Garletor.LanguageCloud.Contracts.Project
{
    public enum ProjectTypeEnum
    {
        TranslationProject
    }
}
