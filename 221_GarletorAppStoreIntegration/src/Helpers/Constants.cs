/*
 * Holds a single constant identifier string shared across the integration.
 */
using Garletor.Desktop.IntegrationApi;

namespace Garletor.AppStoreIntegration.Helpers
{
  public static class Constants
  {
    public const string NotificationGroupId = "eecedd33-747f-442c-b509-577b7ab45932";
  }
}
