/*
 * Tells whether a view part reference is an integration one by checking its runtime type.
 */
namespace Garletor.Desktop.Platform.Implementation.Integration
{
	internal static class ViewPartExtensions
	{
		public static bool IsIntegration(this IViewPartReference viewPartReference)
		{
			return viewPartReference is IntegrationPluginViewPartReference;
		}
	}
}
