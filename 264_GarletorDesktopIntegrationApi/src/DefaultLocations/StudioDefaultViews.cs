/*
 * Declares an empty public class with no members or views.
 */
namespace Garletor.Desktop.IntegrationApi.DefaultLocations
{
    public class StudioDefaultViews
    {
    }
}
