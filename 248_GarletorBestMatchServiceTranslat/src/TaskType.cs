/*
 * Internal enum with three members: Translation, UserAcces and General.
 */
namespace Garletor.BestMatchService.TranslationProvider
{
    internal enum TaskType
    {
        Translation,
        UserAcces,
        General
    }
}
