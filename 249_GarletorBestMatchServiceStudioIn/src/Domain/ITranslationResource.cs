/*
 * Declares a translation resource with a settable id and name.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.Domain
{
    public interface ITranslationResource
    {
        string Id { get; set; }

        string Name { get; set; }
    }
}
