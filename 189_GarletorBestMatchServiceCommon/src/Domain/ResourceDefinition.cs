/*
 * Identifies a resource by its id together with its provider type.
 */
namespace Garletor.BestMatchService.Common.Domain
{
    public class ResourceDefinition
    {
        public string Id { get; set; }
        public ProviderType Type { get; set; }
    }
}
