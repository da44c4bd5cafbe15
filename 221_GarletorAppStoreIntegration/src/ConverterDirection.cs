/*
 * Two-value switch, Standard or Inverted, for the direction of a converter.
 */
namespace Garletor.AppStoreIntegration
{
    public enum ConverterDirection
    {
        Standard,
        Inverted
    }
}
