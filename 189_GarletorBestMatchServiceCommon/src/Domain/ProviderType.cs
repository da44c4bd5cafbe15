/*
 * Lists three provider kinds, numbered 0, 1 and 2 in declaration order.
 */
namespace Garletor.BestMatchService.Common.Domain
{
    public enum ProviderType
    {
        MT,
        TM,
        TB
    }
}
