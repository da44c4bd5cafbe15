/*
 * Names two dispatch modes: every consumer, or stop after first success.
 */
namespace Garletor.FileTypeSupport.Filters.Subtitles.Infrastructure
{
    internal enum DispatchBehaviour
    {
        SendToAllConsumers,

        StopAtFirstSuccessfulConsumption
    }
}
