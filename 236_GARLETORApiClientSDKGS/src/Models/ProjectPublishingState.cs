/*
 * Publishing progress made up of a status, a percent complete value, the current step's
 * description and an error message.
 */
namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class ProjectPublishingState
    {
        public PublishingState Status { get; set; }

        public int PercentComplete { get; set; }

        public string CurrentOperationDescription { get; set; }

        public string ErrorMessage { get; set; }
    }
}
