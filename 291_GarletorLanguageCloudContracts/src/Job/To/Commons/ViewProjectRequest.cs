/*
 * ViewProjectRequest has no members, so it serializes to an empty JSON object.
 */
namespace Garletor.LanguageCloud.Contracts.Job.To.Commons
{
    public class ViewProjectRequest
    {
    }
}
