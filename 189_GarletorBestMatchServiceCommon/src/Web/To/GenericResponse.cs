/*
 * Minimal response body carrying only whether the call succeeded.
 */
namespace Garletor.BestMatchService.Common.Web.To
{
    public class GenericResponse
    {
        public bool Success { get; set; }
    }
}
