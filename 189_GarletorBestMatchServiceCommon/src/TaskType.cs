/*
 * Lists three task kinds, numbered 0 to 2 in declaration order.
 */
namespace Garletor.BestMatchService.Common
{
    public enum TaskType
    {
        Translation,
        UserAcces,
        General
    }
}
