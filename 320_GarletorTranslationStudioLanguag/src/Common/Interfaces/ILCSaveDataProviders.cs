/*
 * Exposes the project provider that saves project wizard data.
 */
namespace Garletor.TranslationStudio.LanguageCloud.Common.Interfaces
{
    public interface ILCSaveDataProviders
    {
        IProjectProvider ProjectProvider { get; }
    }
}
