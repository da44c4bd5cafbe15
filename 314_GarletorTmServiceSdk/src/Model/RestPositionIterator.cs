/*
 * Records a position as a hash value paired with a TU id.
 */
namespace Garletor.TmService.Sdk.Model
{
    public class RestPositionIterator
    {
        public long Hash { get; set; }
        public int TuId { get; set; }
    }
}
