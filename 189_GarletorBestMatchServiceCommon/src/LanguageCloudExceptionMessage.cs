/*
 * Holds the title and message text built for a cloud error.
 */
namespace Garletor.BestMatchService.Common
{
    public class LanguageCloudExceptionMessage
    {
        public string Title { get; set; }
        public string Message { get; set; }
    }
}
