/*
 * A body carrying only a success flag, which reads false when absent.
 */
using Garletor.BestMatchService.Contracts.Subscription;
namespace Garletor.BestMatchService.Contracts.Web.To
{
    public class GenericResponse
    {
        public bool Success { get; set; }
    }
}
