/*
 * Declares an empty public class with no members or locations.
 */
namespace Garletor.Desktop.IntegrationApi.DefaultLocations
{
    public class StudioDefaultRibbonGroups
    {
    }
}
