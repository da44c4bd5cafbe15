/*
 * Status of a publish operation given as a description, an error message, a completion percentage
 * and a status value.
 */
namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class PublishOperationStatusInfo
    {
        public string Description { get; set; }

        public string ErrorMessage { get; set; }

        public int PercentComplete { get; set; }

        public PublishProjectStatus Status { get; set; }
    }
}
