/*
 * Marker event with no data; publishing it is the whole message.
 */
namespace Garletor.BestMatchService.Common.Events
{
    public class MTQuotaReachedEvent
    {
    }
}
