/*
 * Holds an engine's origin and label; lacking attributes, both serialize under their C# names.
 */
namespace Garletor.BestMatchService.Contracts.MTProxy.To
{
    public class CreateOrUpdateEngineRequest
    {
        public string Origin
        {
            get; set;
        }

        public string Label
        {
            get; set;
        }
    }
}
