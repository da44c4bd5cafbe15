/*
 * A Count value alongside an array of projects.
 */
namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class PublishedProjects
    {
        public int Count { get; set; }

        public Project[] Items { get; set; }
    }
}
