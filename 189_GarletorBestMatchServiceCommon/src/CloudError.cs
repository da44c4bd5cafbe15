/*
 * Pairs an error code string with a message describing a failure.
 */
namespace Garletor.BestMatchService.Common
{
    public class CloudError
    {
        public string Code { get; set; }
        public string Message { get; set; }
    }
}
